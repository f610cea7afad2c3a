/*
 * Freshness policy choices with lowercase wire texts; None is ordinal 0 and so the default value.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum FreshnessPolicy
  {
    [EnumMember(Value = "none")]
    None,
    [EnumMember(Value = "manual")]
    Manual,
    [EnumMember(Value = "interval")]
    Interval,
  };
}
