/*
 * Builds the labels command with list and get subcommands; each fetches from the labels endpoint
 * and prints the raw response body. Unlike the custom app commands, these handlers call the API
 * without the AuthorizedActionHandler wrapper, and a failing status throws out of the handler.
 */
using System.CommandLine;

namespace Belrenix.CLI;

public class LabelCommands
{
    public static Command[] Build()
    {
        Command command = new Command("labels", "Manage labels.");

        Command listCommand = new ("list", "List the organization's labels.");

        command.AddCommand(listCommand);

        listCommand.SetHandler(async (context) =>
        {
            context.ExitCode = await ListLabels();
        });

        // The option is required, so get fails at parse time without an ID, and the handler can
        // assume a value.
        Option<string> idOption = new ("--id", "ID of the label") { IsRequired = true };

        Command getCommand = new("get", "Retrieve the details of a specific label.");

        command.AddCommand(getCommand);

        getCommand.Add(idOption);

        getCommand.SetHandler(async (context) =>
        {
            string labelId = context.ParseResult.GetValueForOption(idOption)!;

            context.ExitCode = await GetLabel(labelId);
        });

        // The single top-level command is returned in an array, matching the Build method of
        // WindowsCommands, which can return one command or none.
        return new Command[] { command };
    }

    private static async Task<int> ListLabels()
    {
        BelrenixApiClient apiClient = await BelrenixApiClient.CreateInstance();

        var response = await apiClient.GetAsync("v1/labels");
        response.EnsureSuccessStatusCode();

        string body = await response.Content.ReadAsStringAsync();
        Console.WriteLine(body);

        return (int)ExitCode.Success;
    }

    private static async Task<int> GetLabel(string labelId)
    {
        BelrenixApiClient apiClient = await BelrenixApiClient.CreateInstance();

        var response = await apiClient.GetAsync("v1/labels/" + labelId);
        response.EnsureSuccessStatusCode();

        string body = await response.Content.ReadAsStringAsync();
        Console.WriteLine(body);

        return (int)ExitCode.Success;
    }
}
