/*
 * Stand-in for the product's web service and its OAuth sign-in server, which can't be had here.
 * Everything is held in memory: one-use authorization codes checked with PKCE (S256), access and
 * refresh tokens, custom apps (read and written with 002's models and 003's default API JSON
 * options) that become deployed on their next read, each app's log events, and the labels and
 * controls of data.json. Every /v1 route needs a live bearer token it issued.
 * Settings (command line --Key=value or environment): OrgId (default "standin-org"),
 * AccessTokenLifetime (seconds, default 3600) and RefreshTokenLifetime (seconds, default 86400).
 * Start: dotnet run --project stubs/ServiceStandIn -- --urls http://127.0.0.1:5080
 */
using System.Buffers.Text;
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Belrenix.Api.Models;
using Belrenix.Common.Json;
using Microsoft.AspNetCore.WebUtilities;
using NodaTime;
using NodaTime.Text;

const int EventPageSize = 3;

var app = WebApplication.CreateBuilder(args).Build();
var json = BelrenixJsonSerializer.DefaultApiSerializationOptions;
string orgId = app.Configuration["OrgId"] ?? "standin-org";
int accessTokenLifetime = app.Configuration.GetValue("AccessTokenLifetime", 3600);
int refreshTokenLifetime = app.Configuration.GetValue("RefreshTokenLifetime", 86400);
var data = JsonSerializer.Deserialize<StandInData>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")), json)!;

var codes = new ConcurrentDictionary<string, (string ClientId, string RedirectUri, string Challenge)>();
var accessTokens = new ConcurrentDictionary<string, DateTime>();
var refreshTokens = new ConcurrentDictionary<string, (string ClientId, DateTime Expires)>();
var apps = new Dictionary<string, CustomApp>();
var events = new Dictionary<string, List<AppEvent>>();

string NewSecret() => Base64Url.EncodeToString(RandomNumberGenerator.GetBytes(32));

app.MapGet("/oauth/authorize", (string? response_type, string? client_id, string? redirect_uri, string? state,
    string? code_challenge, string? code_challenge_method) =>
{
    // Any bad request gets a 400 here, even when redirect_uri is a valid loopback URI. An OAuth
    // 2.0 authorization server sends such errors back to that redirect URI as error and state
    // query values instead. Only S256 is accepted, although PKCE also allows the plain method.
    if (response_type != "code" || string.IsNullOrEmpty(client_id) || string.IsNullOrEmpty(code_challenge)
        || code_challenge_method != "S256" || !Uri.TryCreate(redirect_uri, UriKind.Absolute, out var redirect) || !redirect.IsLoopback)
    {
        return Results.BadRequest(new { error = "invalid_request" });
    }
    // The code is issued at once, with no sign-in or consent page. An OAuth 2.0 authorization
    // server authenticates the user before it redirects back with a code.
    string code = NewSecret();
    codes[code] = (client_id, redirect_uri!, code_challenge);
    return Results.Redirect(QueryHelpers.AddQueryString(redirect_uri!, new Dictionary<string, string?> { ["code"] = code, ["state"] = state }));
});

app.MapPost("/oauth/token", async (HttpRequest request) =>
{
    if (!request.HasFormContentType) return Results.BadRequest(new { error = "invalid_request" });
    var form = await request.ReadFormAsync();
    string clientId = form["client_id"].ToString();
    bool granted = form["grant_type"].ToString() switch
    {
        "authorization_code" => codes.TryRemove(form["code"].ToString(), out var code) && code.ClientId == clientId
            && code.RedirectUri == form["redirect_uri"].ToString()
            && code.Challenge == Base64Url.EncodeToString(SHA256.HashData(Encoding.ASCII.GetBytes(form["code_verifier"].ToString()))),
        "refresh_token" => refreshTokens.TryRemove(form["refresh_token"].ToString(), out var refresh)
            && refresh.ClientId == clientId && refresh.Expires > DateTime.UtcNow,
        _ => false,
    };
    if (!granted) return Results.BadRequest(new { error = "invalid_grant" });
    string accessToken = NewSecret(), refreshToken = NewSecret();
    accessTokens[accessToken] = DateTime.UtcNow.AddSeconds(accessTokenLifetime);
    refreshTokens[refreshToken] = (clientId, DateTime.UtcNow.AddSeconds(refreshTokenLifetime));
    return Results.Json(new
    {
        access_token = accessToken, refresh_token = refreshToken, token_type = "Bearer",
        expires_in = accessTokenLifetime, refresh_token_expires_in = refreshTokenLifetime,
    });
});

var v1 = app.MapGroup("/v1").AddEndpointFilter(async (context, next) =>
{
    string authorization = context.HttpContext.Request.Headers.Authorization.ToString();
    return authorization.StartsWith("Bearer ") && accessTokens.TryGetValue(authorization["Bearer ".Length..], out var expires)
        && expires > DateTime.UtcNow ? await next(context) : Results.Unauthorized();
});

// Stores the app under its id and appends the event that tells what happened to it.
CustomApp Save(string id, string name, string version, CustomAppDefinition definition, List<CustomAppFile> files,
    DeploymentStatus status, string message)
{
    apps[id] = new CustomApp
    {
        AppId = id, AppType = AppType.CustomApp, OrgId = orgId, PackageName = name, PackageVersion = version,
        AppDefinition = definition, Files = files, DeploymentStatus = status,
    };
    events.TryAdd(id, new List<AppEvent>());
    events[id].Add(new AppEvent(Guid.NewGuid().ToString(), SystemClock.Instance.GetCurrentInstant(), "info", message));
    return apps[id];
}

// The plain deployment: an uploaded app is deployed when it is next read.
CustomApp Read(CustomApp a) => a.DeploymentStatus != DeploymentStatus.None ? a
    : Save(a.AppId, a.PackageName, a.PackageVersion, a.AppDefinition, a.Files, DeploymentStatus.Deployed,
        $"Deployed {a.PackageName} {a.PackageVersion}.");

v1.MapGet("/customapps", () =>
{
    lock (apps) return Results.Json(apps.Values.ToList().Select(Read).ToList(), json);
});

v1.MapGet("/customapps/{id}", (string id) =>
{
    lock (apps) return apps.TryGetValue(id, out var found) ? Results.Json(Read(found), json) : Results.NotFound();
});

v1.MapPost("/customapps", async (HttpRequest request) =>
{
    var post = await request.ReadFromJsonAsync<AppPost<CustomHypersyncDefinition>>(json);
    if (string.IsNullOrEmpty(post?.PackageName) || string.IsNullOrEmpty(post.PackageVersion))
    {
        return Results.BadRequest(new { error = "Package name and version are required." });
    }
    lock (apps) return Results.Json(Save(Guid.NewGuid().ToString(), post.PackageName, post.PackageVersion, post.AppDefinition,
        post.Files, DeploymentStatus.None, $"Uploaded {post.PackageName} {post.PackageVersion} ({post.Files.Count} files)."), json);
});

v1.MapPatch("/customapps/{id}", async (string id, HttpRequest request) =>
{
    var patch = await request.ReadFromJsonAsync<AppPatch<CustomHypersyncDefinition>>(json);
    lock (apps)
    {
        if (!apps.TryGetValue(id, out var found)) return Results.NotFound();
        string name = patch?.PackageName ?? found.PackageName, version = patch?.PackageVersion ?? found.PackageVersion;
        var files = patch?.Files ?? found.Files;
        return Results.Json(Save(id, name, version, patch?.AppDefinition ?? found.AppDefinition, files, DeploymentStatus.None,
            $"Uploaded {name} {version} ({files.Count} files)."), json);
    }
});

// The app's events at or after startDateTime, oldest first; the continuation token is the
// position in the app's event list where the next page starts.
v1.MapGet("/customapps/{id}/events", (string id, string? startDateTime, string? continuationToken) =>
{
    var start = InstantPattern.ExtendedIso.Parse(startDateTime ?? "");
    if (!start.Success) return Results.BadRequest(new { error = "startDateTime must be an ISO instant." });
    lock (apps)
    {
        if (!events.TryGetValue(id, out var list)) return Results.NotFound();
        int position = int.TryParse(continuationToken, out int token) ? Math.Max(0, token) : 0;
        var page = new List<AppEvent>();
        for (; position < list.Count && page.Count < EventPageSize; position++)
        {
            if (list[position].Timestamp >= start.Value) page.Add(list[position]);
        }
        return Results.Json(new { Data = page, ContinuationToken = position.ToString() }, json);
    }
});

IResult Find<T>(List<T> records, string id) where T : EntityBase =>
    records.FirstOrDefault(r => r.Id == id) is { } found ? Results.Json(found, json) : Results.NotFound();

v1.MapGet("/labels", () => Results.Json(data.Labels, json));
v1.MapGet("/labels/{id}", (string id) => Find(data.Labels, id));
v1.MapGet("/controls", () => Results.Json(data.Controls, json));
v1.MapGet("/controls/{id}", (string id) => Find(data.Controls, id));

app.Run();

record StandInData(List<Label> Labels, List<Control> Controls);

record AppEvent(string Id, Instant Timestamp, string Level, string Message);
