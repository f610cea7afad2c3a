/*
 * Kinds of organization user: unknown, contact and service account. Unknown is ordinal 0, so a
 * default type reads as Unknown.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum OrgUserType
  {
    [EnumMember(Value = "unknown")]
    Unknown,
    [EnumMember(Value = "contact")]
    Contact,
    [EnumMember(Value = "serviceAccount")]
    ServiceAccount
  };
}
