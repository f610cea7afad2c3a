/*
 * Adds the addtopath command on Windows only and returns an empty array elsewhere, so callers can
 * add the result unconditionally. AddToPath appends the tool's own directory to the user PATH
 * unless it is already present.
 */
using System.CommandLine;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Belrenix.CLI;

public class WindowsCommands : CommandsBase
{
    public static Command[] Build()
    {
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            Command addToPathCommand = new Command("addtopath", "Add Belrenix CLI directory to current user's path.");

            addToPathCommand.SetHandler(context =>
            {
                context.ExitCode = AddToPath();
            });

            return new Command[] { addToPathCommand };
        }

        return Array.Empty<Command>();
    }

    private static int AddToPath()
    {
        var hpCliDirectory = AppContext.BaseDirectory.TrimEnd('\\');

        var envVarPath = Environment.GetEnvironmentVariable("PATH")!.TrimEnd(';');

        string registryPath = "";
        // Presence is a plain substring test, first against the process PATH and then against the
        // user's stored value, so a longer directory that contains this one also counts as
        // present.
        bool containsBelrenixPath = envVarPath.Contains(hpCliDirectory);
        // The user's Environment key is opened only when the process PATH lacks the directory,
        // and is closed when AddToPath returns.
        using RegistryKey? environmentKey = containsBelrenixPath ? null : Registry.CurrentUser.OpenSubKey("Environment", true)!;
        if (!containsBelrenixPath)
        {
            // DoNotExpandEnvironmentNames keeps references such as %USERPROFILE% unexpanded, so
            // they are written back unchanged. Trimming ';' avoids a doubled separator when the
            // directory is appended.
            registryPath = environmentKey!.GetValue(
                "Path", "", RegistryValueOptions.DoNotExpandEnvironmentNames)!.ToString()!.TrimEnd(';');
            containsBelrenixPath = registryPath.Contains(hpCliDirectory);
        }

        if (!containsBelrenixPath)
        {
            // The value is stored as an expandable string, so references such as %USERPROFILE%
            // keep expanding. The broadcast lets new processes see it; the running shell keeps
            // its old PATH.
            environmentKey!.SetValue("Path", $"{registryPath};{hpCliDirectory}", RegistryValueKind.ExpandString);
            SendMessageTimeout(HwndBroadcast, WmSettingChange, IntPtr.Zero, "Environment", SmtoAbortIfHung, 1000, out _);

            Console.WriteLine("Added Belrenix CLI directory to the current user's path.");
        }
        else
        {
            Console.WriteLine("Belrenix CLI is already on the path.");
        }

        return (int)ExitCode.Success;
    }

    private static readonly IntPtr HwndBroadcast = new IntPtr(0xffff);
    private const uint WmSettingChange = 0x001A;
    private const uint SmtoAbortIfHung = 0x0002;

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    private static extern IntPtr SendMessageTimeout(IntPtr hWnd, uint msg, IntPtr wParam, string lParam, uint flags, uint timeout, out IntPtr result);
}
