/*
 * Implements the list command, which fetches every custom app and prints them in the format chosen
 * with --output, table by default.
 */
using System.CommandLine;
using System.CommandLine.Invocation;
using Belrenix.Api.Models;
using Belrenix.CLI.Models;

namespace Belrenix.CLI;

public class CustomAppListCommand : CommandsBase
{
    public static Command BuildCommand()
    {
        Command command = new("list", "List the installed custom apps.");
        command.Add(CustomAppOptions.OutputOption); 

        command.SetHandler(async (InvocationContext context) =>
        {
            await AuthorizedActionHandler(context, async context =>
            {
                OutputFormat format = context.ParseResult.GetValueForOption(CustomAppOptions.OutputOption);

                context.ExitCode = await ListCustomApps(format);
            });
        });

        return command;
    }

    private static async Task<int> ListCustomApps(OutputFormat format)
    {
        BelrenixApiClient apiClient = await BelrenixApiClient.CreateInstance();

        var response = await apiClient.GetAsync("v1/customapps");
        response.EnsureSuccessStatusCode();

        // The response goes to OutputFormatter, which is told to expect a JSON array of CustomApp.
        // A non-success status has already thrown above, and nothing here catches it, so errors
        // leave through the command handler.
        await OutputFormatter.WriteResponse<CustomApp>(response, isArray: true, format: format);

        return (int)ExitCode.Success;
    }
}
