/*
 * Defines the options shared by the custom app commands; each is created once and exposed as a
 * static property, so every command refers to the same instance.
 */
using System.CommandLine;

namespace Belrenix.CLI;

public static class CustomAppOptions
{
    public static Option<string> IdOption { get; } = CreateIdOption();

    public static Option<string> DirectoryOption { get; } = CreateDirectoryOption();

    public static Option<OutputFormat> OutputOption { get; } = CreateOutputOption();

    private static Option<string> CreateIdOption()
    {
        Option<string> option = new("--id", "ID of the custom app");

        option.IsRequired = true;

        return option;
    }

    private static Option<string> CreateDirectoryOption()
    {
        Option<string> option = new("--directory", "Directory containing custom app to import");

        option.IsRequired = true;
        option.AddAlias("-d");

        return option;
    }

    private static Option<OutputFormat> CreateOutputOption()
    {
        // When --output or -o is omitted, the factory supplies Table, so handlers always receive a
        // value.
        Option<OutputFormat> option = new(
            "--output",
            () => OutputFormat.Table,
            "Output format");

        option.AddAlias("-o");

        return option;
    }
}
