/*
 * Holds one environment's endpoints, OAuth client ID and subscription name, all set at
 * construction and read-only afterwards.
 */
namespace Belrenix.CLI;

public class HpEnvironmentSettings
{
    public required string RedirectBaseUrl { get; init; }

    public required string OAuthUrl { get; init; }

    public required string ClientID { get; init; }

    public required string ApiBaseUrl { get; init; }

    public required string Subscription { get; init; }
}
