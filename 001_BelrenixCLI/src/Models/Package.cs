/*
 * A package manifest, generic over the kind of custom app definition it carries.
 */
using System.Text.Json.Serialization;
using Belrenix.Api.Models;

namespace Belrenix.CLI.Models;

public class Package<TAppDefinition> where TAppDefinition : CustomAppDefinition
{
    public string Name { get; set; }
    
    public string Description { get; set; }
    
    public string Version { get; set; }
    
    /// <summary>
    /// This explicit name overrides the camel-case policy, so the definition is read from the
    /// "app_belrenix" key.
    /// </summary>
    [JsonPropertyName("app_belrenix")]
    public TAppDefinition AppDefinition { get; set; }
}
