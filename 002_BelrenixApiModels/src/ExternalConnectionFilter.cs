/*
 * Query criteria for external connections; every field is nullable and starts unset, and AppIds
 * and ExternalConnectionIds each take several values.
 */
namespace Belrenix.Api.Models;

public class ExternalConnectionFilter
{
  public string? ExternalUserId { get; init; }
  public List<string>? AppIds { get; init; }
  public string? UserId { get; init; }
  public string? HostUrl { get; init; }
  public bool? IncludeArchived { get; init; }
  public List<string>? ExternalConnectionIds { get; init; }
  public ExternalConnectionHealthStatus? HealthStatus { get; init; }
}
