/*
 * Token keep-alive cadence, either weekly or monthly; Weekly is ordinal 0 and so the default.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum KeepTokensAliveFrequency
  {
    [EnumMember(Value = "weekly")]
    Weekly,
    [EnumMember(Value = "monthly")]
    Monthly,
  };
}
