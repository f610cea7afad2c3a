/*
 * Health of an external connection; Unknown is the documented default that a patch without a
 * status carries.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum ExternalConnectionHealthStatus
  {
    [EnumMember(Value = "unknown")]
    Unknown
  };
}
