/*
 * Org-owned custom app package that can turn itself into a create body or a patch for the
 * Hypersync definition type.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace Belrenix.Api.Models;

public class CustomApp: App<CustomAppDefinition>
{
    public string OrgId { get; init; } = "";
    public string PackageName { get; init; } = "";
    public string PackageVersion { get; init; } = "";
    public DeploymentStatus DeploymentStatus { get; init; }
    public List<CustomAppFile> Files { get; init; } = new();

    public IAppPost<CustomHypersyncDefinition> CreatePost()
    {
        // The check reads AppDefinition.AppType, not AppType. A definition that passes the check
        // but is not a CustomHypersyncDefinition makes the cast throw InvalidCastException.
        if (AppDefinition.AppType != AppType.HypersyncApp) 
            throw new ApplicationException($"Unsupported AppType: {AppDefinition.AppType.ToString()}");
       // The file list is passed on by reference, not copied.
       return new AppPost<CustomHypersyncDefinition>
       {
           PackageName = PackageName,
           PackageVersion = PackageVersion,
           AppDefinition = (CustomHypersyncDefinition) AppDefinition, 
           Files = Files
       };
    }

    public IAppPatch<CustomHypersyncDefinition> CreatePatch()
    {
        if (AppDefinition.AppType != AppType.HypersyncApp) 
            throw new ApplicationException($"Unsupported AppType: {AppDefinition.AppType.ToString()}");
        
        // DeploymentStatus is left null, so the patch carries only the package name, version,
        // definition and files.
        return new AppPatch<CustomHypersyncDefinition>
        {
            PackageName = PackageName,
            PackageVersion = PackageVersion,
            AppDefinition = (CustomHypersyncDefinition) AppDefinition, 
            Files = Files
        };
    }
}
