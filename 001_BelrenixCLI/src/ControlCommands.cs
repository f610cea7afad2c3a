/*
 * Builds the controls command with list and get subcommands, the same as the labels command: each
 * fetches from the controls endpoint and prints the raw response body, and a failing status throws
 * out of the handler.
 */
using System.CommandLine;

namespace Belrenix.CLI;

public class ControlCommands
{
    public static Command[] Build()
    {
        Command command = new Command("controls", "Manage controls.");

        Command listCommand = new ("list", "List the organization's controls.");

        command.AddCommand(listCommand);

        listCommand.SetHandler(async (context) =>
        {
            context.ExitCode = await PrintResponse("v1/controls");
        });

        Option<string> idOption = new ("--id", "ID of the control") { IsRequired = true };

        Command getCommand = new("get", "Retrieve the details of a specific control.");

        command.AddCommand(getCommand);

        getCommand.Add(idOption);

        getCommand.SetHandler(async (context) =>
        {
            string controlId = context.ParseResult.GetValueForOption(idOption)!;

            context.ExitCode = await PrintResponse("v1/controls/" + controlId);
        });

        return new Command[] { command };
    }

    private static async Task<int> PrintResponse(string relativeUri)
    {
        BelrenixApiClient apiClient = await BelrenixApiClient.CreateInstance();

        var response = await apiClient.GetAsync(relativeUri);
        response.EnsureSuccessStatusCode();

        Console.WriteLine(await response.Content.ReadAsStringAsync());

        return (int)ExitCode.Success;
    }
}
