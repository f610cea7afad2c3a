/*
 * User profile from an outside system; the parameterless constructor lets System.Text.Json fill
 * the init properties, each of which defaults to an empty string.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace Belrenix.Api.Models;

public class ExternalUser
{
  // Default used for JsonParser
  public ExternalUser() { }

  public string Id { get; init; } = "";

  public string Email { get; init; } = "";

  public string GivenName { get; init; } = "";

  public string Surname { get; init; } = "";

  public string Resource { get; init; } = "";
}
