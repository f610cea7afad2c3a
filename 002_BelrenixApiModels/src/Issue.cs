/*
 * Models an issue as a work item whose target is the object it was raised from.
 */
namespace Belrenix.Api.Models;

public class Issue : WorkItemEntity
{
    public string? Key { get; init; }
    public string? Summary { get; init; }
    public ObjectType? SourceType { get; init; }
    /// <summary>
    /// required makes every object initializer set SourceId, which GetTargetId returns as the
    /// target id.
    /// </summary>
    public required string SourceId { get; init; }
    public string? SourceName { get; init; }
    public string? SourceParentId { get; init; }
    
    public string? Description { get; init; }
    public string? ActionPlan { get; init; }
    public string? AssigneeId { get; init; }
    public string? GroupId { get; init; }
    /// <summary>
    /// Dates and the priority-like fields are plain strings here, while IssuePatch and IssuePost
    /// carry them as Instant and Priority.
    /// </summary>
    public string? DiscoveredOn { get; init; }
    public string? ClosedOn { get; init; }
    public string? Impact { get; init; }
    public string? EffortLevel { get; init; }
    public string? BusinessOwner { get; init; }
    public string? ExecutiveSponsor { get; init; }
    public string? Priority { get; init; }
    public bool? IsPrivate { get; init; }

    /// <summary>
    /// Reports the source as the work-item target, so the target type is null whenever SourceType
    /// is null.
    /// </summary>
    public override ObjectType? GetTargetType()
    {
        return SourceType;
    }

    public override string GetTargetId()
    {
        return SourceId;
    }
}
