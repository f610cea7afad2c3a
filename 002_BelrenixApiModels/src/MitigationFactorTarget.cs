/*
 * Two targets, "impact" and "likelihood"; Impact is ordinal 0 and so the default.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum MitigationFactorTarget
  {
    [EnumMember(Value = "impact")]
    Impact,
    [EnumMember(Value = "likelihood")]
    Likelihood,
  };
}
