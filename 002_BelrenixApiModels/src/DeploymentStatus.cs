/*
 * Deployment state of a custom app: None until the service records a result, then Deployed or
 * Failed. None is ordinal 0, so a missing status reads as None.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum DeploymentStatus
  {
    [EnumMember(Value = "none")]
    None,
    [EnumMember(Value = "deployed")]
    Deployed,
    [EnumMember(Value = "failed")]
    Failed
  };
}
