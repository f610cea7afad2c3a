/*
 * Drives the built CLI's sign-in through CliFixture, which runs each command as a child process
 * with a chosen HOME and service URL. Login writes HOME/.belrenix/token.json, and later commands
 * in that HOME read it. Each case is judged by exit code and printed text.
 */
using System.Text.Json.Nodes;
using Xunit;

namespace Belrenix.Tests.Cli;

/// <summary>The sign-in: login through the browser flow, the kept token, its refresh, refusals.</summary>
[Collection("Cli")]
public class AuthTests(CliFixture cli)
{
    [Fact]
    public async Task LoginKeepsATokenThatTheNextCommandUses()
    {
        string home = cli.NewFolder();

        string login = await cli.Login(home, cli.Url);
        var (exitCode, output) = await cli.RunIn(home, cli.Url, "labels", "list");

        Assert.Contains("Signed in to localdev.", login);
        Assert.Equal(0, exitCode);
        // An authorize URL in the output would mean the command began a new browser sign-in
        // instead of using the kept token.
        Assert.DoesNotContain("/authorize?", output);
        Assert.Contains("label-1", output);
    }

    [Fact]
    public async Task AnExpiredAccessTokenIsRefreshedWithoutANewSignIn()
    {
        // The 2500 ms wait below is meant to outlast the access-token lifetime of 2 set for this
        // separate service, so the kept token has expired before the command runs.
        string url = await cli.StartStandIn("--AccessTokenLifetime=2");
        string home = cli.NewFolder();
        await cli.Login(home, url);
        string tokenFile = Path.Combine(home, ".belrenix", "token.json");
        string signedIn = File.ReadAllText(tokenFile);
        await Task.Delay(2500);

        var (exitCode, output) = await cli.RunIn(home, url, "customapps", "list");

        Assert.Equal(0, exitCode);
        Assert.DoesNotContain("/authorize?", output);
        // A changed token file shows the refreshed token was written back to disk.
        Assert.NotEqual(signedIn, File.ReadAllText(tokenFile));
    }

    [Fact]
    public async Task ATokenTheServiceRefusesEndsUnauthorized()
    {
        string home = cli.NewFolder();
        // Copies the fixture's signed-in token into a fresh HOME and swaps only the access token,
        // so the service rejects it with 401.
        var token = JsonNode.Parse(File.ReadAllText(Path.Combine(cli.Home, ".belrenix", "token.json")))!;
        token["accessToken"] = "refused";
        Directory.CreateDirectory(Path.Combine(home, ".belrenix"));
        File.WriteAllText(Path.Combine(home, ".belrenix", "token.json"), token.ToJsonString());

        var (exitCode, output) = await cli.RunIn(home, cli.Url, "customapps", "list");

        Assert.Equal(CliFixture.Unauthorized, exitCode);
        Assert.Contains("401", output);
    }

    [Fact]
    public async Task LoginToAnUnknownDomainIsAnInvalidArgument()
    {
        // The unknown domain ends with InvalidArgument, exit code 3 in CliFixture, and the message
        // names the domain.
        var (exitCode, output) = await cli.RunIn(cli.NewFolder(), cli.Url, "login", "--domain", "nowhere.example");

        Assert.Equal(CliFixture.InvalidArgument, exitCode);
        Assert.Contains("Unrecognized domain: nowhere.example", output);
    }
}
