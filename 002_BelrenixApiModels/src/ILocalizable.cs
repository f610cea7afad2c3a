/*
 * Time zone, language and locale settings for a localizable object.
 */
using System.Text.Json.Serialization;

namespace Belrenix.Api.Models;

public interface ILocalizable
{
  /// <summary>
  /// Joins Language and Locale with a hyphen, so "en" and "US" give "en-US"; it is kept out of JSON
  /// and reachable only through an ILocalizable reference.
  /// </summary>
  [JsonIgnore]
  public string LanguageLocale => Language + '-' + Locale;
  string TimeZone { get; }
  string Language { get; }
  string Locale { get; }
}
