/*
 * Object statuses active, archived, deleted, pending and canceled; Active is ordinal 0, so a
 * default status reads as Active, not Pending.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum ObjectStatus
  {
    [EnumMember(Value = "active")]
    Active,
    [EnumMember(Value = "archived")]
    Archived,
    [EnumMember(Value = "deleted")]
    Deleted,
    [EnumMember(Value = "pending")]
    Pending,
    [EnumMember(Value = "canceled")]
    Canceled,
  };
}
