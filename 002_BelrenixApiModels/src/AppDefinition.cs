/*
 * Base app definition; subclasses override Class to name their own type.
 */
namespace Belrenix.Api.Models;

public class AppDefinition
{
    public string AppId { get; init; } = "";
    public AppType AppType { get; init; }

    public virtual string Class { get; } = "AppDefinition";
}
