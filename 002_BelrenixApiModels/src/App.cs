/*
 * Generic app record pairing an id and a type with a TAppDefinition, which starts as a new empty
 * instance.
 */
namespace Belrenix.Api.Models;

public class App<TAppDefinition> where TAppDefinition : AppDefinition, new()
{
    public string AppId { get; init; } = "";
    public AppType AppType { get; init; }
    public TAppDefinition AppDefinition { get; init; } = new();
    public string? SmallIconName { get; init; }
}
