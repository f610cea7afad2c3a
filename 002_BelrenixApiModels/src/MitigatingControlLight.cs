/*
 * Carries a mitigating control's identifier, health text and id, each defaulting to an empty
 * string.
 */
namespace Belrenix.Api.Models;

public class MitigatingControlLight
{
    public string Identifier { get; init; } = "";
    public string Health { get; init; } = "";
    public string Id { get; init; } = "";
}
