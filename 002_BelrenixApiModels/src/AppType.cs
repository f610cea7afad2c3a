/*
 * App types with wire texts "hypersync" and "customApp"; a package.json whose appType is
 * "hypersync" reads as HypersyncApp, the only type CustomApp can turn into a create or patch body.
 */
using System.Runtime.Serialization;
namespace Belrenix.Api.Models
{
  public enum AppType
  {
    [EnumMember(Value = "hypersync")]
    HypersyncApp,
    [EnumMember(Value = "customApp")]
    CustomApp
  };
}
