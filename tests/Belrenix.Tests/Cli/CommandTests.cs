/*
 * Runs the built CLI's customapps, labels and controls commands against the shared service, using
 * the fixture's signed-in HOME. App tests write a package with CliFixture.Package, import it, then
 * find the assigned app id in the JSON list output. Every test in the "Cli" collection sees the
 * same service, so package names get a random suffix. The logs test runs the CLI under script and
 * stops it with Escape.
 */
using System.Text.Json.Nodes;
using Xunit;

namespace Belrenix.Tests.Cli;

/// <summary>The customapps, labels and controls commands of the built CLI against the stand-in.</summary>
[Collection("Cli")]
public class CommandTests(CliFixture cli)
{
    /// <summary>
    /// Appends the first 8 hex characters of a new Guid, giving for example "import-1a2b3c4d".
    /// Other tests' apps in the shared service then never match the name.
    /// </summary>
    static string Unique(string name) => name + "-" + Guid.NewGuid().ToString("N")[..8];

    async Task<string> Import(string directory)
    {
        var (exitCode, output) = await cli.Run("customapps", "import", "-d", directory);
        // The CLI output becomes the failure message, so a failed import shows what was printed.
        Assert.True(exitCode == 0, output);
        return output;
    }

    async Task<string> AppId(string packageName)
    {
        // Single throws if the package name is missing or listed twice, so each name must map to
        // exactly one app.
        var apps = JsonNode.Parse((await cli.Run("customapps", "list", "-o", "json")).Output)!.AsArray();
        return apps.Single(app => (string)app!["packageName"]! == packageName)!["appId"]!.ToString();
    }

    [Fact]
    public async Task ListShowsTheAppsAsATableAndAsJson()
    {
        string first = Unique("list-one"), second = Unique("list-two");
        await Import(cli.Package(first, "basic"));
        await Import(cli.Package(second, "basic"));

        var (tableExit, table) = await cli.Run("customapps", "list");
        var (jsonExit, json) = await cli.Run("customapps", "list", "--output", "json");

        Assert.Equal(0, tableExit);
        Assert.StartsWith("App ID", table);
        // Rows are checked line by line: one line must hold the name, version 1.0.0 from
        // package.json, and Deployed.
        Assert.Contains(table.Split('\n'), line => line.Contains(first) && line.Contains("1.0.0") && line.Contains("Deployed"));
        Assert.Contains(table.Split('\n'), line => line.Contains(second) && line.Contains("Deployed"));
        Assert.Equal(0, jsonExit);
        var names = JsonNode.Parse(json)!.AsArray().Select(app => (string)app!["packageName"]!).ToList();
        Assert.Contains(first, names);
        Assert.Contains(second, names);
    }

    [Fact]
    public async Task ImportCreatesThenUpdatesAnOAuthAppAndPrintsItsRedirect()
    {
        string name = Unique("import");
        string package = cli.Package(name, "oauth");

        // The same directory is imported twice. The first run creates the app and prints its
        // callback; the second reports an update of that same id.
        string created = await Import(package);
        string appId = await AppId(name);
        string updated = await Import(package);

        Assert.Contains("New custom app created. ID: " + appId, created);
        // The callback is built from the service URL, fixed environment and org segments, and the
        // app id.
        Assert.Contains($"{cli.Url}/v1/run/hplocaldev/connectors/org-standin-org/{appId}/callback", created);
        Assert.Contains($"Updating existing custom app with ID {appId}", updated);
        Assert.Contains("Custom app import complete.", updated);
        Assert.DoesNotContain("New custom app created", updated);
    }

    [Fact]
    public async Task ImportOfADirectoryWithoutPackageJsonIsAnInvalidArgument()
    {
        var (exitCode, output) = await cli.Run("customapps", "import", "-d", cli.NewFolder());

        Assert.Equal(CliFixture.InvalidArgument, exitCode);
        Assert.Contains("Invalid directory: package.json not found.", output);
    }

    [Fact]
    public async Task GetRedirectPrintsTheAppsCallbackAndNotFoundForAnUnknownApp()
    {
        string name = Unique("redirect");
        await Import(cli.Package(name, "basic"));
        string appId = await AppId(name);

        var (exitCode, output) = await cli.Run("customapps", "getredirect", "--id", appId);
        var (unknownExit, _) = await cli.Run("customapps", "getredirect", "--id", "unknown");

        Assert.Equal(0, exitCode);
        Assert.Equal($"{cli.Url}/v1/run/hplocaldev/connectors/org-standin-org/{appId}/callback", output.Trim());
        // An unknown id must end with NotFound, which is 4.
        Assert.Equal(CliFixture.NotFound, unknownExit);
    }

    [Fact]
    public async Task LogsShowsEventsAfterItStartsUntilEscape()
    {
        string name = Unique("logs");
        string package = cli.Package(name, "basic");
        await Import(package);
        string appId = await AppId(name);
        // The command asks for events from its start, written to the second.
        await Task.Delay(1100);

        // script gives the CLI a terminal, which Console.KeyAvailable needs.
        using var logs = new CliFixture.CliProcess("script",
            ["-qec", $"'{Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet"}' '{CliFixture.CliDll}' customapps logs --id {appId}", "/dev/null"],
            CliFixture.CliEnvironment(cli.Home, cli.Url));
        // The second import waits until the command is listening, so its events come after the
        // command's start time.
        await logs.WaitFor("Listening for log events.");
        await Import(package);
        // Waiting for the Deployed line also ensures the Uploaded line printed before it is in the
        // output.
        string output = await logs.WaitFor($"INFO Deployed {name} 1.0.0.");
        // The Escape character on standard input ends the command, which must then exit with 0.
        logs.Send("\u001b");

        Assert.Equal(0, await logs.Exit());
        // The two files are the package.json and .env written by CliFixture.Package.
        Assert.Contains($"INFO Uploaded {name} 1.0.0 (2 files).", output);
        // The first import's events came before the command started.
        Assert.Single(output.Split('\n'), line => line.Contains("INFO Deployed"));
    }

    [Theory]
    [InlineData("labels", "label-1", "label-2", "Production")]
    [InlineData("controls", "control-1", "control-2", "Access Review")]
    public async Task ListAndGetPrintTheRecordsAndAnUnknownIdFails(string group, string firstId, string secondId, string firstName)
    {
        var (listExit, list) = await cli.Run(group, "list");
        var (getExit, get) = await cli.Run(group, "get", "--id", firstId);
        var (unknownExit, unknown) = await cli.Run(group, "get", "--id", "unknown");

        Assert.Equal(0, listExit);
        // list prints a JSON array of records in id order, and get prints one JSON object with a
        // name.
        Assert.Equal([firstId, secondId], JsonNode.Parse(list)!.AsArray().Select(record => (string)record!["id"]!));
        Assert.Equal(0, getExit);
        Assert.Equal(firstName, (string)JsonNode.Parse(get)!["name"]!);
        // An unknown id only needs a nonzero exit and a 404 in the output, not a specific code.
        Assert.NotEqual(0, unknownExit);
        Assert.Contains("404", unknown);
    }
}
