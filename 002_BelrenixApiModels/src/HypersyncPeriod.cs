/*
 * Periods daily, weekly and monthly by wire text; Daily is ordinal 0 and so the default.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum HypersyncPeriod
  {
    [EnumMember(Value = "daily")]
    Daily,
    [EnumMember(Value = "weekly")]
    Weekly,
    [EnumMember(Value = "monthly")]
    Monthly
  };
}
