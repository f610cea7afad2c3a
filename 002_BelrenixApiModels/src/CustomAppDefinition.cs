/*
 * App definition for custom apps that adds a name, which defaults to empty.
 */
namespace Belrenix.Api.Models;

public class CustomAppDefinition : AppDefinition
{
    public string Name { get; init; } = "";
}
