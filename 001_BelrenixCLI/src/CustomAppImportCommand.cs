/*
 * Imports a custom app package: it validates the directory, then creates or updates the app on the
 * service and waits for deployment. ImportCustomApp builds a CustomApp with CustomAppReader and
 * lists the existing apps to find one with the same package name. It sends the POST body for a new
 * app or the PATCH body for an existing one, then polls the app until its deployment status is
 * set. For a new OAuth app it also prints the redirect URL. Every failure becomes an exit code
 * instead of escaping the handler.
 */
using System.CommandLine;
using System.CommandLine.Invocation;
using System.Net.Http;
using System.Text;
using Belrenix.Api.Models;
using Belrenix.CLI.Models;

namespace Belrenix.CLI;

public class CustomAppImportCommand : CommandsBase
{
    public static Command BuildCommand()
    {
        Command command = new("import", "Import a custom app.");

        command.Add(CustomAppOptions.DirectoryOption);

        command.SetHandler(async (InvocationContext context) =>
        {
            await AuthorizedActionHandler(context, async context =>
            {
                // The option is required, so the parser rejects the command before this point when
                // it is missing, which the null-forgiving operator relies on.
                string directory = context.ParseResult.GetValueForOption(CustomAppOptions.DirectoryOption)!;

                context.ExitCode = await ImportCustomApp(directory);
            });
        });
 
        return command;
    }

    private static async Task<int> ImportCustomApp(string directory)
    {
        HttpResponseMessage response;
        string responseContent;

        try
        {
            BelrenixApiClient apiClient = await BelrenixApiClient.CreateInstance();

            // The package is read before any request is sent, so a bad directory or package.json
            // stops the import without touching the service.
            CustomApp customApp = CustomAppReader.Read(directory, apiClient.EnvironmentAccessToken.Environment);

            Console.WriteLine($"Checking for existing custom app with package name \"{customApp.PackageName}\"...");

            // Check if a custom app with this package name already exists

            response = await apiClient.GetAsync("v1/customapps");
            response.EnsureSuccessStatusCode();
            var customApps = JsonSerializer.Deserialize<List<CustomApp>>(await response.Content.ReadAsStringAsync());
            // Matching is an exact, case-sensitive comparison of package names, and the first
            // match decides whether this is an update.
            var existingCustomApp = customApps!.FirstOrDefault(app => app.PackageName == customApp.PackageName);

            bool isNewApp = (existingCustomApp == null);

            // Create or update the app

            if (isNewApp)
            {
                Console.Write("Creating a new custom app...");
                var content = new StringContent(
                    JsonSerializer.Serialize(customApp.CreatePost()),
                    Encoding.UTF8, "application/json");
                response = await apiClient.PostAsync("v1/customapps", content);
            }
            else
            {
                Console.Write($"Updating existing custom app with ID {existingCustomApp!.AppId}...");
                var content = new StringContent(
                    JsonSerializer.Serialize(customApp.CreatePatch()),
                    Encoding.UTF8, "application/json");
                response = await apiClient.PatchAsync($"v1/customapps/{existingCustomApp.AppId}", content);
            }

            response.EnsureSuccessStatusCode();

            responseContent = await response.Content.ReadAsStringAsync();
            var deployed = JsonSerializer.Deserialize<CustomApp>(responseContent)!;
            // A created or patched app comes back with DeploymentStatus None until the service
            // records a result, so this polls once a second and prints a dot each time; it ends
            // only when the status changes or a request throws.
            while (deployed.DeploymentStatus == DeploymentStatus.None)
            {
                Console.Write('.');
                await Task.Delay(1000);
                response = await apiClient.GetAsync($"v1/customapps/{deployed.AppId}");
                response.EnsureSuccessStatusCode();
                responseContent = await response.Content.ReadAsStringAsync();
                deployed = JsonSerializer.Deserialize<CustomApp>(responseContent)!;
            }
            Console.WriteLine();

            Console.WriteLine("Custom app import complete.");

            if (isNewApp)
            {
                Console.WriteLine();
                Console.WriteLine("New custom app created. ID: " + deployed.AppId);

                // Only new apps get the redirect URL, and the check uses the locally read
                // definition. String.Equals here is ordinal, so only lowercase "oauth" matches.
                if (String.Equals(((CustomHypersyncDefinition)customApp.AppDefinition).AuthType, "oauth"))
                {
                    Console.WriteLine();
                    Console.WriteLine("OAuth redirect URL:");
                    Console.WriteLine();
                    await CustomAppGetRedirectCommand.GetCustomAppRedirect(deployed.AppId);
                    Console.WriteLine();
                }
            }
        }
        catch (ArgumentException ex)
        {
            Console.WriteLine(ex.Message);
            // Reader validation errors, an unrecognised appType among them, map to a usage error.
            return (int)ExitCode.UsageError;
        }
        catch (Exception ex)
        {
            Console.WriteLine("An unexpected error occurred: {0}", ex.Message);
            return (int)ExitCode.OtherError;
        }

        return (int)ExitCode.Success;
    }
}
