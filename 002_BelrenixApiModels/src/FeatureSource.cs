/*
 * Two feature sources with wire texts "default" and "override"; Default is ordinal 0, so it is the
 * default value.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum FeatureSource
  {
    [EnumMember(Value = "default")]
    Default,
    [EnumMember(Value = "override")]
    Override
  };
}
