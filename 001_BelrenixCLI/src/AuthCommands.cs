/*
 * Builds the login command. It picks the environment from --domain (or, without it, from
 * HP_CLI_TARGET_ENV), signs in through the browser, keeps the token and prints the environment.
 */
using System.CommandLine;
using System.CommandLine.Invocation;
using Belrenix.Api;
using Belrenix.CLI.Models;

namespace Belrenix.CLI;

public class AuthCommands : CommandsBase
{
    public static Command[] Build()
    {
        Command loginCommand = new("login", "Sign in to Belrenix.");

        Option<string?> domainOption = new("--domain", "Domain to sign in to: belrenix.app, belrenix.eu or belrenixgov.app");

        loginCommand.Add(domainOption);

        loginCommand.SetHandler(async (InvocationContext context) =>
        {
            await AuthorizedActionHandler(context, async context =>
            {
                string? domain = context.ParseResult.GetValueForOption(domainOption);

                HpEnvironmentSettings settings = EnvironmentSettings.GetSettings(domain!);
                HpEnvironment environment = EnvironmentSettings.GetEnvironmentFromClientID(settings.ClientID);

                await Authorizer.SignIn(environment);
                Console.WriteLine($"Signed in to {EnumHelper.GetEnumName(environment)}.");

                context.ExitCode = (int)ExitCode.Success;
            });
        });

        return new Command[] { loginCommand };
    }
}
