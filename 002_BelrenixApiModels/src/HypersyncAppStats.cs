/*
 * Per-organization, per-app count; OrgId and AppId default to empty strings and the count to zero.
 */
namespace Belrenix.Api.Models;

// Contains stats from HyperSync-enabled custom app instances (managed integrations) and does not apply to first-party integrations.
public class HypersyncAppStats
{
  public string OrgId { get; init; } = "";
  public string AppId { get; init; } = "";
  public long HypersyncCount { get; init; }
}
