/*
 * MFA modes never, adaptive and always, by wire text; Never is ordinal 0, so an unset value reads
 * as Never.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum MultiFactorAuthentication
  {
    [EnumMember(Value = "never")]
    Never,
    [EnumMember(Value = "adaptive")]
    Adaptive,
    [EnumMember(Value = "always")]
    Always,
  };
}
