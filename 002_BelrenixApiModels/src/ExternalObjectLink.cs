/*
 * Pairs an internal object with an external one, each identified by an ObjectType and a string id,
 * plus optional ordering, version and sync time.
 */
using System.ComponentModel.DataAnnotations;

namespace Belrenix.Api.Models;

/// <summary>
/// Represents a linked Check Item between a Belrenix Check Item and an external system Check Item
/// </summary>
public class ExternalObjectLink : OrgEntityBase
{
  public ObjectType InternalObjectType { get; set; }
  public string InternalObjectId { get; set; } = "";
  public ObjectType ExternalObjectType { get; set; }
  public string ExternalObjectId { get; set; } = "";
  public int? SortOrder { get; set; }
  public int? Version { get; set; }
  public DateTime? SyncedOn { get; set; }
}
