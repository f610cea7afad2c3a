/*
 * Patch for a custom app package: every field is nullable and settable, including deployment
 * status, which AppPost lacks.
 */
using System.Collections.Generic;

namespace Belrenix.Api.Models;

public class AppPatch<TAppDefinition> : IAppPatch<TAppDefinition>
    where TAppDefinition : CustomAppDefinition, new()
{
    public string? PackageName { get; set; }
    public string? PackageVersion { get; set; }
    public TAppDefinition? AppDefinition { get; set; }
    public List<CustomAppFile>? Files { get; set; }
    public DeploymentStatus? DeploymentStatus { get; set; }
}
