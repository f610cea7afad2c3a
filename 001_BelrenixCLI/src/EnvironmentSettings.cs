/*
 * Maps each target environment to its endpoint settings and selects one from a domain name, an
 * environment variable or a client ID. The table is static and never changes after type
 * initialisation. When no domain is given, GetSettings reads HP_CLI_TARGET_ENV and falls back to
 * Prod. When a domain is given, it maps only the three known production domains.
 * GenerateCustomAppRedirect joins an environment's redirect base and subscription into the OAuth
 * callback path for a custom app.
 */
using Belrenix.Api;
using Belrenix.CLI.Models;

namespace Belrenix.CLI;

public class EnvironmentSettings
{
    /// <summary>
    /// HP_CLI_LOCALDEV_URL, when set, points the LocalDev entry at a service on this machine.
    /// </summary>
    private static readonly string? s_localDevUrl = Environment.GetEnvironmentVariable("HP_CLI_LOCALDEV_URL")?.TrimEnd('/');

    /// <summary>
    /// Several entries share values. LocalDevFR repeats LocalDev (as it is without
    /// HP_CLI_LOCALDEV_URL) except for its subscription, while
    /// StageCGC and ProdCGC carry exactly the same settings as StageFR and ProdFR, including their
    /// subscriptions.
    /// </summary>
    private static readonly Dictionary<HpEnvironment, HpEnvironmentSettings> s_settings = new()
    {
        {
            HpEnvironment.LocalDev,
            new HpEnvironmentSettings
            {
                RedirectBaseUrl = s_localDevUrl ?? "https://redirect.local-service.example",
                OAuthUrl = s_localDevUrl != null ? s_localDevUrl + "/oauth" : "https://accounts.local-service.example/oauth",
                ClientID = "YOUR_CLIENT_ID_LOCALDEV",
                ApiBaseUrl = s_localDevUrl ?? "https://api.local-service.example",
                Subscription = "hplocaldev",
            }
        },
        {
            HpEnvironment.Dev,
            new HpEnvironmentSettings
            {
                RedirectBaseUrl = "https://redirect.dev.service.example",
                OAuthUrl = "https://accounts.dev.service.example/oauth",
                ClientID = "YOUR_CLIENT_ID_DEV",
                ApiBaseUrl = "https://api.dev.service.example",
                Subscription = "hpdev",
            }
        },
        {
            HpEnvironment.Stage,
            new HpEnvironmentSettings
            {
                RedirectBaseUrl = "https://redirect.stage.service.example",
                OAuthUrl = "https://accounts.stage.service.example/oauth",
                ClientID = "YOUR_CLIENT_ID_STAGE",
                ApiBaseUrl = "https://api.stage.service.example",
                Subscription = "hpstage",
            }
        },
        {
            HpEnvironment.Prod,
            new HpEnvironmentSettings
            {
                RedirectBaseUrl = "https://redirect.service.example",
                OAuthUrl = "https://accounts.service.example/oauth",
                ClientID = "YOUR_CLIENT_ID_PROD",
                ApiBaseUrl = "https://api.service.example",
                Subscription = "hpprod",
            }
        },
        {
            HpEnvironment.LocalDevFR,
            new HpEnvironmentSettings
            {
                RedirectBaseUrl = "https://redirect.local-service.example",
                OAuthUrl = "https://accounts.local-service.example/oauth",
                ClientID = "YOUR_CLIENT_ID_LOCALDEV",
                ApiBaseUrl = "https://api.local-service.example",
                Subscription = "hplocaldevfr",
            }
        },
        {
            HpEnvironment.DevFR,
            new HpEnvironmentSettings
            {
                RedirectBaseUrl = "https://redirect.dev.gov-service.example",
                OAuthUrl = "https://accounts.dev.gov-service.example/oauth",
                ClientID = "YOUR_CLIENT_ID_DEVFR",
                ApiBaseUrl = "https://api.dev.gov-service.example",
                Subscription = "hpdevfr",
            }
        },
        {
            HpEnvironment.StageFR,
            new HpEnvironmentSettings
            {
                RedirectBaseUrl = "https://redirect.stage.gov-service.example",
                OAuthUrl = "https://accounts.stage.gov-service.example/oauth",
                ClientID = "YOUR_CLIENT_ID_STAGEFR",
                ApiBaseUrl = "https://api.stage.gov-service.example",
                Subscription = "hpstagefr",
            }
        },
        {
            HpEnvironment.ProdFR,
            new HpEnvironmentSettings
            {
                RedirectBaseUrl = "https://redirect.gov-service.example",
                OAuthUrl = "https://accounts.gov-service.example/oauth",
                ClientID = "YOUR_CLIENT_ID_PRODFR",
                ApiBaseUrl = "https://api.gov-service.example",
                Subscription = "hpprodfr",
            }
        },
        {
            HpEnvironment.ProdEU,
            new HpEnvironmentSettings
            {
                RedirectBaseUrl = "https://redirect.eu-service.example",
                OAuthUrl = "https://accounts.eu-service.example/oauth",
                ClientID = "YOUR_CLIENT_ID_PRODEU",
                ApiBaseUrl = "https://api.eu-service.example",
                Subscription = "hpprodeu",
            }
        },
        {
            HpEnvironment.StageCGC,
            new HpEnvironmentSettings
            {
                RedirectBaseUrl = "https://redirect.stage.gov-service.example",
                OAuthUrl = "https://accounts.stage.gov-service.example/oauth",
                ClientID = "YOUR_CLIENT_ID_STAGEFR",
                ApiBaseUrl = "https://api.stage.gov-service.example",
                Subscription = "hpstagefr",
            }
        },
        {
            HpEnvironment.ProdCGC,
            new HpEnvironmentSettings
            {
                RedirectBaseUrl = "https://redirect.gov-service.example",
                OAuthUrl = "https://accounts.gov-service.example/oauth",
                ClientID = "YOUR_CLIENT_ID_PRODFR",
                ApiBaseUrl = "https://api.gov-service.example",
                Subscription = "hpprodfr",
            }
        }
    };

    public static HpEnvironmentSettings GetSettings(string domain)
    {
        // The environment variable is consulted only when no domain is given; a given domain
        // always maps to a production environment.
        if (domain == null)
        {
            string? envStr = Environment.GetEnvironmentVariable("HP_CLI_TARGET_ENV");
            if (envStr != null)
            {
                try
                {
                    // A value that EnumHelper rejects with InvalidOperationException is rethrown
                    // as an ArgumentException that quotes the bad value.
                    HpEnvironment env = EnumHelper.GetEnumValue<HpEnvironment>(envStr);
                    return s_settings[env];
                }
                catch (InvalidOperationException)
                {
                    throw new ArgumentException("Unrecognized HP_CLI_TARGET_ENV: " + envStr);
                }
            }
            else
            {
                // With the variable unset, the target defaults to production.
                return s_settings[HpEnvironment.Prod];
            }
        }
        else
        {
            // Domains are compared, exactly and case-sensitively, with the names EnumHelper gives
            // the HpDomain values. The government domain maps to ProdFR, and any other string
            // throws.
            if (domain == EnumHelper.GetEnumName(HpDomain.BelrenixApp))
            {
                return s_settings[HpEnvironment.Prod];
            }
            if (domain == EnumHelper.GetEnumName(HpDomain.BelrenixEU))
            {
                return s_settings[HpEnvironment.ProdEU];
            }
            if (domain == EnumHelper.GetEnumName(HpDomain.BelrenixGov))
            {
                return s_settings[HpEnvironment.ProdFR];
            }
            throw new ArgumentException("Unrecognized domain: " + domain);
        }
    }

    /// <summary>
    /// GenerateCustomAppRedirect relies on this overload when the environment is already known.
    /// </summary>
    public static HpEnvironmentSettings GetSettings(HpEnvironment environment)
    {
        // The indexer throws KeyNotFoundException for an environment that is not in the table.
        return s_settings[environment];
    }

    public static HpEnvironment GetEnvironmentFromClientID(string clientID)
    {
        // Client IDs are not unique in the table: LocalDev and LocalDevFR share one, as do the
        // StageFR/StageCGC and ProdFR/ProdCGC pairs. The result is whichever of each pair the
        // dictionary enumerates first.
        foreach (HpEnvironment env in s_settings.Keys)
        {
            var settings = s_settings[env];
            if (settings.ClientID == clientID)
            {
                return env;
            }
        }

        // An unknown ID raises a plain Exception, not an ArgumentException.
        throw new Exception("Unrecognized client ID.");
    }

    public static string GenerateCustomAppRedirect(HpEnvironment environment, string orgId, string customAppId)
    {
        var settings = GetSettings(environment);

        // For Prod with orgId 42 and app ID abc, this yields Prod's RedirectBaseUrl followed by
        // /v1/run/hpprod/connectors/org-42/abc/callback. The subscription names the environment in
        // the path, and the org ID gets the org- prefix.
        return $"{settings.RedirectBaseUrl}/v1/run/{settings.Subscription}/connectors/org-{orgId}/{customAppId}/callback";
    }
}
