/*
 * Field value kinds text, number, boolean and date, serialized as lowercase wire texts; Text is
 * ordinal 0 and therefore the default.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum HypersyncFieldType
  {
    [EnumMember(Value = "text")]
    Text,
    [EnumMember(Value = "number")]
    Number,
    [EnumMember(Value = "boolean")]
    Boolean,
    [EnumMember(Value = "date")]
    Date
  };
}
