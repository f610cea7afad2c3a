/*
 * Task integration settings for Asana, naming its own Class and holding an optional task gid.
 */
namespace Belrenix.Api.Models;

public class AsanaTaskIntegrationSettings : BaseTaskIntegrationSettings
{
    public override string Class { get; init; } = "AsanaTaskIntegrationSettings";
    public string? TaskGid { get; init; }
}
