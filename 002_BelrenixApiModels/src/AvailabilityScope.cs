/*
 * Where a custom field is available: across the organization for an object type, directly on one
 * object, or indirectly on the children of one object.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum AvailabilityScope
  {
    [EnumMember(Value = "organization")]
    Organization,
    [EnumMember(Value = "direct")]
    Direct,
    [EnumMember(Value = "indirect")]
    Indirect
  };
}
