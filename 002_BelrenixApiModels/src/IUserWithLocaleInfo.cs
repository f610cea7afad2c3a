using System.Text.Json.Serialization;

namespace Belrenix.Api.Models;

/// <summary>
/// The information in the Belrenix user's profile that is relevant to formatting a
/// datetime in context of the user.
/// </summary>
public interface IUserWithLocaleInfo
{
    /// <summary>
    /// Email of the user.
    /// </summary>
    [JsonInclude, JsonPropertyName("email")]
    string Email { get; }

    /// <summary>
    /// Must be a locale identifier formatted like `en-US`. This should always be populated.
    /// </summary>
    string LanguageLocale { get; }

    /// <summary>
    /// The language for the request, e.g. `en`. This should always be populated.
    /// </summary>
    string Language { get; }

    /// <summary>
    /// The locale info of the request is represented by country code e.g. US.
    /// </summary>
    string Locale { get; }

    /// <summary>
    /// TZ ID e.g. America/Los_Angeles. This is optional and currently only set for requests from users on the web client.
    /// </summary>
    string? TimeZone { get; }

    /// <summary>
    /// The full name of the user (first and last).
    /// </summary>
    string? FullName { get; }
}
