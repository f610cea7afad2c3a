/*
 * Creation body for a custom app package; its fields default to empty strings, a new definition
 * and an empty file list.
 */
using System.Collections.Generic;

namespace Belrenix.Api.Models;

public class AppPost<TAppDefinition> : IAppPost<TAppDefinition>
    where TAppDefinition : CustomAppDefinition, new()
{
    public string PackageName { get; init; } = "";
    public string PackageVersion { get; init; } = "";
    public TAppDefinition AppDefinition { get; init; } = new();
    public List<CustomAppFile> Files { get; init; } = new();
}
