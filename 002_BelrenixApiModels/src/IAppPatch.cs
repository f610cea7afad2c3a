/*
 * Read-only view of an app patch: package name and version, definition, files and an optional
 * deployment status; the Files list itself can still be modified.
 */
using System.Collections.Generic;
namespace Belrenix.Api.Models
{
  public interface IAppPatch<TAppDefinition>
  {
    string PackageName { get; }

    string PackageVersion { get; }

    TAppDefinition AppDefinition { get; }

    List<CustomAppFile> Files { get; }

    DeploymentStatus? DeploymentStatus { get; }
  }
}
