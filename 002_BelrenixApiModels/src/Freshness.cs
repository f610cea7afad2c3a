/*
 * Freshness states with camelCase wire texts; NoFreshness is ordinal 0, so an unset Freshness
 * value reads as NoFreshness, not Unknown.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum Freshness
  {
    [EnumMember(Value = "noFreshness")]
    NoFreshness,
    [EnumMember(Value = "fresh")]
    Fresh,
    [EnumMember(Value = "expired")]
    Expired,
    [EnumMember(Value = "unknown")]
    Unknown,
  };
}
