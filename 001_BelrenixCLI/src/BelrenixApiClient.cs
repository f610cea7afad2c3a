/*
 * Wraps the service's web API for the rest of the tool. An instance can only be made through
 * CreateInstance, which first awaits an access token, so every request carries a bearer token for
 * one fixed environment. Each verb method builds an absolute URL from that environment's base URL,
 * sends the request on a fresh HttpClient and hands the raw response back to the caller.
 */
using Belrenix.CLI.Models;

namespace Belrenix.CLI;

public class BelrenixApiClient{
    /// <summary>
    /// Asynchronously creates an instance of the BelrenixApiClient.
    /// </summary>
    /// <returns>A task representing the asynchronous operation, with the BelrenixApiClient instance as the result.</returns>
    public static async Task<BelrenixApiClient> CreateInstance(){
        // The constructor is private, so this awaited token fetch always runs before any request
        // can be sent.
        return new BelrenixApiClient(await Authorizer.GetAccessToken());
    }

    /// <summary>
    /// The same token decides both the Authorization header and which environment's base URL is
    /// used.
    /// </summary>
    public readonly EnvironmentAccessToken EnvironmentAccessToken;
    private BelrenixApiClient(EnvironmentAccessToken environmentAccessToken){
        EnvironmentAccessToken = environmentAccessToken;
    }

    /// <summary>
    /// The base URL and relativeUri are joined with one slash, so "apps" becomes
    /// "{ApiBaseUrl}/apps" and a leading slash would give a double slash.
    /// </summary>
    public string GetApiUrl(string relativeUri) => $"{EnvironmentSettings.GetSettings(EnvironmentAccessToken.Environment).ApiBaseUrl}/{relativeUri}";
    public async Task<HttpResponseMessage> GetAsync(string relativeUri) {
        // The client is disposed after the await, but the caller can still read the response
        // content, because by default these calls buffer it before returning.
        using var httpClient = GetHttpClient();
        return await httpClient.GetAsync(GetApiUrl(relativeUri));
    }

    public async Task<HttpResponseMessage> PostAsync(string relativeUri, HttpContent content) {
        using var httpClient = GetHttpClient();
        return await httpClient.PostAsync(GetApiUrl(relativeUri), content);
    }

    public async Task<HttpResponseMessage> PatchAsync(string relativeUri, HttpContent content) {
        using var httpClient = GetHttpClient();
        return await httpClient.PatchAsync(GetApiUrl(relativeUri), content);
    }

    public async Task<HttpResponseMessage> DeleteAsync(string relativeUri) {
        using var httpClient = GetHttpClient();
        return await httpClient.DeleteAsync(GetApiUrl(relativeUri));
    }

    private HttpClient GetHttpClient(){
        return new() {
            DefaultRequestHeaders = {
                {"Authorization", $"Bearer {EnvironmentAccessToken.AccessToken}"}
            }
        };
    }
}
