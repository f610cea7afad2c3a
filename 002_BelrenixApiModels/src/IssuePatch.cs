/*
 * Carries a partial update to an issue. Every field is nullable, so an update can carry any subset
 * of them. Priority, impact and effort level use the Priority type, and the dates use NodaTime
 * Instant.
 */
using System.Diagnostics.CodeAnalysis;
using NodaTime;

namespace Belrenix.Api.Models;

public class IssuePatch : CustomizableEntityBasePatch
{
    public string? Id { get; init; }
    public string? Summary { get; init; }
    public string? Description { get; init; }
    public WorkItemStatus? WorkItemStatus { get; init; }
    public string? AssigneeId { get; init; }
    public string? GroupId { get; init; }
    public string? ActionPlan { get; init; }
    public Priority? Priority { get; init; }
    public Priority? Impact { get; init; }
    public string? BusinessOwner { get; init; }
    public Instant? DueDate { get; init; }
    public Instant? DiscoveredOn { get; init; }
    public Instant? ClosedOn { get; init; }
    public Priority? EffortLevel { get; init; }
    public string? ExecutiveSponsor { get; init; }
    public List<ObjectRef>? LinkedObjects { get; init; }
    public bool? IsPrivate { get; init; }
}
