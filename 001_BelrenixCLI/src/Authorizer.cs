/*
 * Signs the user in and keeps the token. The sign-in is the browser flow of a command-line OAuth
 * public client: an authorization code with PKCE and a state value, whose redirect is caught by an
 * HttpListener on a loopback port and then traded for a TokenPayload at the token endpoint. The
 * token is kept in a file in the user's home folder with its environment and both expiry times;
 * GetAccessToken uses it while it is unexpired, refreshes it once only the access token has
 * expired, and otherwise signs in again for the environment that GetSettings(null) gives.
 */
using System.Buffers.Text;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Text;
using Belrenix.CLI.Models;

namespace Belrenix.CLI;

public static class Authorizer
{
    private record KeptToken(HpEnvironment Environment, string AccessToken, string RefreshToken,
        DateTimeOffset AccessTokenExpires, DateTimeOffset RefreshTokenExpires);

    private static readonly string s_tokenPath = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".belrenix", "token.json");

    /// <summary>
    /// The wait of the sign-in in progress, completed with the authorization code.
    /// </summary>
    private static TaskCompletionSource<string>? s_authorization;

    public static async Task<EnvironmentAccessToken> GetAccessToken()
    {
        KeptToken? kept = File.Exists(s_tokenPath) ? JsonSerializer.Deserialize<KeptToken>(File.ReadAllText(s_tokenPath)) : null;
        if (kept != null && kept.AccessTokenExpires > DateTimeOffset.UtcNow)
        {
            return new EnvironmentAccessToken(kept.Environment, kept.AccessToken);
        }
        if (kept != null && kept.RefreshTokenExpires > DateTimeOffset.UtcNow)
        {
            var settings = EnvironmentSettings.GetSettings(kept.Environment);
            // A refused refresh leaves no usable token, so the browser sign-in follows.
            TokenPayload? payload = await RequestToken(settings, new()
            {
                ["grant_type"] = "refresh_token",
                ["refresh_token"] = kept.RefreshToken,
                ["client_id"] = settings.ClientID
            });
            if (payload != null)
            {
                return Keep(kept.Environment, payload);
            }
        }
        return await SignIn(EnvironmentSettings.GetEnvironmentFromClientID(EnvironmentSettings.GetSettings(null!).ClientID));
    }

    public static async Task<EnvironmentAccessToken> SignIn(HpEnvironment environment)
    {
        var settings = EnvironmentSettings.GetSettings(environment);

        var portFinder = new TcpListener(IPAddress.Loopback, 0);
        portFinder.Start();
        string redirectUri = $"http://localhost:{((IPEndPoint)portFinder.LocalEndpoint).Port}/";
        portFinder.Stop();

        string state = Base64Url.EncodeToString(RandomNumberGenerator.GetBytes(32));
        string codeVerifier = Base64Url.EncodeToString(RandomNumberGenerator.GetBytes(32));
        string codeChallenge = Base64Url.EncodeToString(SHA256.HashData(Encoding.ASCII.GetBytes(codeVerifier)));
        string authorizeUrl = $"{settings.OAuthUrl}/authorize?response_type=code&client_id={Uri.EscapeDataString(settings.ClientID)}" +
            $"&redirect_uri={Uri.EscapeDataString(redirectUri)}&state={state}&code_challenge={codeChallenge}&code_challenge_method=S256";

        using var listener = new HttpListener();
        listener.Prefixes.Add(redirectUri);
        listener.Start();
        s_authorization = new(TaskCreationOptions.RunContinuationsAsynchronously);

        Console.WriteLine("Sign in with your browser at:");
        Console.WriteLine(authorizeUrl);
        try
        {
            Process.Start(new ProcessStartInfo(authorizeUrl) { UseShellExecute = true });
        }
        catch (Exception)
        {
            // Without a browser to open, the printed URL is the way in.
        }

        Task<string> wait = s_authorization.Task;
        while (!wait.IsCompleted)
        {
            Task<HttpListenerContext> next = listener.GetContextAsync();
            if (await Task.WhenAny(next, wait) == wait)
            {
                break;
            }
            HttpListenerContext context = await next;
            var query = context.Request.QueryString;
            if (query["state"] == null)
            {
                // Not the redirect, such as a browser asking for an icon.
                context.Response.StatusCode = (int)HttpStatusCode.NotFound;
                context.Response.Close();
            }
            else if (query["state"] != state)
            {
                EndAuthorization(context, null, "Authorization failed: the state does not match.");
            }
            else if (query["code"] == null)
            {
                EndAuthorization(context, null, "Authorization failed: " + query["error"]);
            }
            else
            {
                EndAuthorization(context, query["code"], "Authorization complete. You may close this window.");
            }
        }
        string code = await wait;

        TokenPayload payload = await RequestToken(settings, new()
        {
            ["grant_type"] = "authorization_code",
            ["code"] = code,
            ["redirect_uri"] = redirectUri,
            ["client_id"] = settings.ClientID,
            ["code_verifier"] = codeVerifier
        }) ?? throw new AuthenticationException("Authorization failed: the code was not accepted.");
        return Keep(environment, payload);
    }

    /// <summary>
    /// Ends the waiting sign-in with the code, or without one as failed (a browser request) or
    /// canceled (no request, as from Ctrl+C). With no sign-in waiting it does nothing.
    /// </summary>
    public static void EndAuthorization(HttpListenerContext? context, string? code, string message)
    {
        var authorization = s_authorization;
        if (authorization == null || authorization.Task.IsCompleted)
        {
            return;
        }
        if (context != null)
        {
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(message));
            context.Response.Close();
        }
        if (code != null)
        {
            Console.WriteLine(message);
            authorization.TrySetResult(code);
        }
        else if (context == null)
        {
            Console.WriteLine(message);
            authorization.TrySetException(new OperationCanceledException(message));
        }
        else
        {
            // The caller's handler prints the failure.
            authorization.TrySetException(new AuthenticationException(message));
        }
    }

    private static async Task<TokenPayload?> RequestToken(HpEnvironmentSettings settings, Dictionary<string, string> form)
    {
        using var httpClient = new HttpClient();
        var response = await httpClient.PostAsync($"{settings.OAuthUrl}/token", new FormUrlEncodedContent(form));
        return response.IsSuccessStatusCode ? JsonSerializer.Deserialize<TokenPayload>(await response.Content.ReadAsStringAsync()) : null;
    }

    private static EnvironmentAccessToken Keep(HpEnvironment environment, TokenPayload payload)
    {
        var now = DateTimeOffset.UtcNow;
        var kept = new KeptToken(environment, payload.AccessToken!, payload.RefreshToken!,
            now.AddSeconds(payload.ExpiresIn), now.AddSeconds(payload.RefreshTokenExpiresIn));
        Directory.CreateDirectory(Path.GetDirectoryName(s_tokenPath)!);
        File.WriteAllText(s_tokenPath, JsonSerializer.Serialize(kept));
        return new EnvironmentAccessToken(environment, kept.AccessToken);
    }
}
