/*
 * Kinds of custom field value: text, number, date, user, and text picked from options, single or
 * multiple.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum CustomFieldType
  {
    [EnumMember(Value = "text")]
    Text,
    [EnumMember(Value = "number")]
    Number,
    [EnumMember(Value = "date")]
    Date,
    [EnumMember(Value = "user")]
    User,
    [EnumMember(Value = "textSingleSelect")]
    TextSingleSelect,
    [EnumMember(Value = "textMultiSelect")]
    TextMultiSelect
  };
}
