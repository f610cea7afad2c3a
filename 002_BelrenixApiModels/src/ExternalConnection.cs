/*
 * Connection record for an account in an outside system, carrying owner, health status, check
 * times and last error on top of OrgEntityBase. System.Text.Json uses its public parameterless
 * constructor. The three-argument constructor fills only Id, AppId and ExternalUserId. The full
 * constructor fills everything except Id.
 */
using NodaTime;
using System.Text.Json.Serialization;

namespace Belrenix.Api.Models;

public class ExternalConnection : OrgEntityBase
{
  public string ExternalUserId { get; init; } = "";
  public string AppId { get; init; } = "";
  public string Name { get; init; } = "";
  public string AccountName { get; init; } = "";
  public string OwnedBy { get; init; } = "";
  public string ErrorMessage { get; init; } = "";

  /// <summary>
  /// for JsonSerializerParser assistance
  /// </summary>
  // Default used for JsonParser
  public ExternalConnection() { }

  /// <summary>
  /// Constructor used for test seeding
  /// </summary>
  public ExternalConnection(string id, string appId, string externalUserId)
  {
    Id = id;
    AppId = appId;
    ExternalUserId = externalUserId;
  }

  /// <summary>
  /// Argument order differs from the seeding constructor: externalUserId comes first and appId
  /// second, and Id keeps the base default.
  /// </summary>
  public ExternalConnection(
      string externalUserId,
      string appId,
      string name,
      string accountName,
      string ownedBy,
      ExternalConnectionHealthStatus healthStatus,
      Instant lastCheckedOn,
      Instant lastHealthyOn,
      string errorMessage,
      string hostUrl
      )
  {
    ExternalUserId = externalUserId;
    AppId = appId;
    Name = name;
    AccountName = accountName;
    OwnedBy = ownedBy;
    HealthStatus = healthStatus;
    ErrorMessage = errorMessage;
    LastCheckedOn = lastCheckedOn;
    LastHealthyOn = lastHealthyOn;
    HostUrl = hostUrl;
  }

  public ExternalConnectionHealthStatus HealthStatus { get; init; }
  public Instant LastCheckedOn { get; init; }
  public Instant LastHealthyOn { get; init; }
  public string HostUrl { get; init; }
}
