/*
 * States of a user in an organization: active, pending and not invited, the three that may send
 * and receive notifications. Active is ordinal 0, so a default state reads as Active.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum UserState
  {
    [EnumMember(Value = "active")]
    Active,
    [EnumMember(Value = "pending")]
    Pending,
    [EnumMember(Value = "not_invited")]
    Not_Invited
  };
}
