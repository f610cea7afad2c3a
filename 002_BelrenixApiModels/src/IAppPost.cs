/*
 * Has the same members as IAppPatch except DeploymentStatus; all are get-only, but Files can still
 * be changed.
 */
using System.Collections.Generic;
namespace Belrenix.Api.Models
{
  public interface IAppPost<TAppDefinition>
  {
    string PackageName { get; }

    string PackageVersion { get; }

    TAppDefinition AppDefinition { get; }

    List<CustomAppFile> Files { get; }
  }
}
