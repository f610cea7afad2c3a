/*
 * Builds the customapps command, which groups the list, import, logs and getredirect subcommands.
 */
using System.CommandLine;

namespace Belrenix.CLI;

public class CustomAppCommands
{
    public static Command[] Build()
    {
        Command command = new Command("customapps", "Manage custom apps.");

        command.AddCommand(CustomAppListCommand.BuildCommand());
        command.AddCommand(CustomAppImportCommand.BuildCommand());
        command.AddCommand(CustomAppLogsCommand.BuildCommand());
        command.AddCommand(CustomAppGetRedirectCommand.BuildCommand());

        return new Command[] { command };
    }
}
