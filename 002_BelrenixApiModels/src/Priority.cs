/*
 * Priority of a work item, also used for an issue's impact and effort level: low, medium or high.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum Priority
  {
    [EnumMember(Value = "low")]
    Low,
    [EnumMember(Value = "medium")]
    Medium,
    [EnumMember(Value = "high")]
    High
  };
}
