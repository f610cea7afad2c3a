/*
 * Names the changed field, either due date or status; DueDate is ordinal 0 and so the default.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum NotificationFieldChangeField
  {
    [EnumMember(Value = "dueDate")]
    DueDate,
    [EnumMember(Value = "status")]
    Status
  };
}
