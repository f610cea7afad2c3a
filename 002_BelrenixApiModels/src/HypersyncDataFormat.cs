/*
 * Data layouts "custom", "stacked" and "tabular"; Custom is ordinal 0, so a default-initialized
 * value reads as Custom.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum HypersyncDataFormat
  {
    [EnumMember(Value = "custom")]
    Custom,
    [EnumMember(Value = "stacked")]
    Stacked,
    [EnumMember(Value = "tabular")]
    Tabular
  };
}
