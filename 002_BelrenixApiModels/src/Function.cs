/*
 * Count, group-by and list functions with camelCase wire texts; Count is ordinal 0 and so the
 * default.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum Function
  {
    [EnumMember(Value = "count")]
    Count,
    [EnumMember(Value = "groupBy")]
    GroupBy,
    [EnumMember(Value = "list")]
    List,
  };
}
