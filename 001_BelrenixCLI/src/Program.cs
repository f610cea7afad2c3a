/*
 * Entry point: builds a root command from the auth, control, custom app, label and Windows command
 * groups, then runs whichever one the arguments select. Its result becomes the process exit code.
 */
using System.CommandLine;

namespace Belrenix.CLI;

/// <summary>
/// Values are numbered in order from 1 after Success, so Canceled is 5, while UnexpectedError is
/// fixed at 99.
/// </summary>
enum ReturnCode{
    Success=0,
    UnknownCommand,
    Unauthorized,
    InvalidArgument,
    NotFound,
    Canceled,
    
    UnexpectedError=99
}

class Program{
    static async Task<int> Main(string[] args){
        // On Ctrl+C a cancel message goes to EndAuthorization. e.Cancel is not set, so the process
        // still terminates.
        Console.CancelKeyPress += delegate(object? sender, ConsoleCancelEventArgs e) {
            Authorizer.EndAuthorization(null, null, "Authorization canceled.");
        };
        
        var rootCommand = new RootCommand("Belrenix CLI application.");

        foreach (Command c in AuthCommands.Build()){
            rootCommand.AddCommand(c);
        }
        foreach (Command c in ControlCommands.Build()){
            rootCommand.AddCommand(c);
        }
        foreach (Command c in CustomAppCommands.Build()){
            rootCommand.AddCommand(c);
        }
        foreach (Command c in LabelCommands.Build()){
            rootCommand.AddCommand(c);
        }
        foreach (Command c in WindowsCommands.Build()){
            rootCommand.AddCommand(c);
        }
        
        int exitCode = await rootCommand.InvokeAsync(args);
        // Restores the console cursor after the command finishes, before the exit code is
        // returned. Redirected output has no cursor, and on Windows setting it would throw.
        if (!Console.IsOutputRedirected) Console.CursorVisible = true;
        return exitCode;
    }
}
