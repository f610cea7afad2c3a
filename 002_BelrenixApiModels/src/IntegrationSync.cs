/*
 * Models one sync run of an integration and the per-stage results recorded for it, each with a
 * post type that carries only the fields a caller supplies.
 */
using NodaTime;
using NodaTime.Extensions;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Belrenix.Api.Models;

public class IntegrationSync : OrgEntityBase
{
    public string IntegrationId { get; init; } = "";
    public string AppId { get; init; } = "";
    /// <summary>
    /// A sync counts as automated unless it is created with this set to false.
    /// </summary>
    public bool IsAutomated { get; init; } = true;
}

public class IntegrationSyncPost
{
    public IntegrationSyncPost(bool isAutomated, string? syncSpanId = null)
    {
        IsAutomated = isAutomated;
        SyncSpanId = syncSpanId;
    }

    public bool IsAutomated { get; init; }
    public string? SyncSpanId { get; init; }
}

public class IntegrationSyncResult : OrgEntityBase
{
    public string IntegrationSyncId { get; init; } = "";
    /// <summary>
    /// A result defaults to the Start stage and to success, with no message.
    /// </summary>
    public IntegrationSyncStage Stage { get; init; } = IntegrationSyncStage.Start;
    public bool Success { get; init; } = true;
    public string? Message { get; init; }
}

public class IntegrationSyncResultPost
{
    /// <summary>
    /// Only the stage is required, so a post built from just a stage records a success with no
    /// message.
    /// </summary>
    public IntegrationSyncResultPost(IntegrationSyncStage stage, bool success = true, string? message = null)
    {
        Stage = stage;
        Success = success;
        Message = message;
    }

    public IntegrationSyncStage Stage { get; init; }
    public bool Success { get; init; }
    public string? Message { get; init; }
}
