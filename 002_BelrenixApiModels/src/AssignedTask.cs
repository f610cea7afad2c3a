/*
 * Task assigned within an organization, with an optional assignee, an optional target object
 * reference and optional days until due.
 */
using System.Text.Json.Serialization;

namespace Belrenix.Api.Models;

public class AssignedTask : OrgEntityBase
{
    public string TaskId { get; init; } = "";

    public string Title { get; init; } = "";

    public string? Description { get; init; }

    public string? AssigneeId { get; init; }

    public ObjectType? TargetType { get; init; }

    public string? TargetIdentifier { get; init; }

    public string? TargetId { get; init; }

    public int? DaysUntilDue { get; init; }
}
