/*
 * Partial update of a connection's health, made of an error message and a status.
 */
using System.ComponentModel.DataAnnotations;
using NodaTime;

namespace Belrenix.Api.Models;

public class ExternalConnectionPatch
{
  /// <summary>
  /// Suitable for JsonSerializationParser
  /// </summary>
  public ExternalConnectionPatch()
  { }

  /// <summary>
  /// For testing
  /// </summary>
  public ExternalConnectionPatch(ExternalConnectionHealthStatus healthStatus, string? errorMessage)
  {
    ErrorMessage = errorMessage;
    HealthStatus = healthStatus;
  }

  public string? ErrorMessage { get; set; }
  /// <summary>
  /// Defaults to Unknown rather than null, so a body that omits the status still deserializes with
  /// Unknown.
  /// </summary>
  public ExternalConnectionHealthStatus HealthStatus { get; set; } = ExternalConnectionHealthStatus.Unknown;
}
