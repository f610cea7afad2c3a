/*
 * Implements the getredirect command, which prints the OAuth redirect URL of a custom app: the
 * callback path that EnvironmentSettings builds from the token's environment and the app's org and
 * app IDs. The import command calls GetCustomAppRedirect for a new OAuth app.
 */
using System.CommandLine;
using System.CommandLine.Invocation;
using Belrenix.Api.Models;

namespace Belrenix.CLI;

public class CustomAppGetRedirectCommand : CommandsBase
{
    public static Command BuildCommand()
    {
        Command command = new("getredirect", "Get the OAuth redirect URL of a custom app.");

        command.Add(CustomAppOptions.IdOption);

        command.SetHandler(async (InvocationContext context) =>
        {
            await AuthorizedActionHandler(context, async context =>
            {
                string customAppId = context.ParseResult.GetValueForOption(CustomAppOptions.IdOption)!;

                context.ExitCode = await GetCustomAppRedirect(customAppId);
            });
        });

        return command;
    }

    public static async Task<int> GetCustomAppRedirect(string customAppId)
    {
        BelrenixApiClient apiClient = await BelrenixApiClient.CreateInstance();

        var response = await apiClient.GetAsync($"v1/customapps/{customAppId}");
        response.EnsureSuccessStatusCode();

        var app = JsonSerializer.Deserialize<CustomApp>(await response.Content.ReadAsStringAsync())!;
        Console.WriteLine(EnvironmentSettings.GenerateCustomAppRedirect(apiClient.EnvironmentAccessToken.Environment, app.OrgId, app.AppId));

        return (int)ExitCode.Success;
    }
}
