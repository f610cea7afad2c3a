/*
 * Pairs an access token with the environment it was issued for, so requests use that environment's
 * base URL.
 */
namespace Belrenix.CLI.Models;

public class EnvironmentAccessToken(HpEnvironment environment, string accessToken) {
    public HpEnvironment Environment { get; } = environment;
    public string AccessToken { get; } = accessToken;
}
