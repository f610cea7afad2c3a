/*
 * Models an evaluation work item in three shapes. The read model holds its fields as plain
 * strings, while the patch and post bodies have nullable members that use enums and can carry
 * custom field changes and linked objects. EvaluationFilter narrows a query by evaluation ids and
 * an optional assessment.
 */
using System.Collections.Generic;
using NodaTime;

namespace Belrenix.Api.Models
{
    public class Evaluation : WorkItemEntity
    {
        /// <summary>
        /// The work-item target is always the assessment, whatever TargetObjectType holds.
        /// </summary>
        public override ObjectType? GetTargetType()
        {
            return ObjectType.Assessment;
        }

        /// <summary>
        /// Pairs with GetTargetType: the id is AssessmentId, not TargetObjectId, and it is empty
        /// when unset.
        /// </summary>
        public override string GetTargetId()
        {
            return AssessmentId;
        }

        public string AssessmentId { get; init; } = "";

        public string AssessmentName { get; init; } = "";

        public string AssigneeId { get; init; } = "";

        public string GroupId { get; init; } = "";

        public string Description { get; init; } = "";

        public string Key { get; init; } = "";

        public string Observations { get; init; } = "";

        /// <summary>
        /// Priority, WorkStatus and TargetObjectType are strings here, while the request bodies
        /// below use the Priority, EvaluationWorkItemStatus and ObjectType types.
        /// </summary>
        public string Priority { get; init; } = "";

        public string Summary { get; init; } = "";

        public string TargetObjectId { get; init; } = "";

        public string TargetObjectType { get; init; } = "";

        public string WorkStatus { get; init; } = "";

        public string Reference { get; init; } = "";
    }

    /// <summary>
    /// The ids default to an empty list, and AssessmentId is null when not given.
    /// </summary>
    public class EvaluationFilter
    {
        public List<string> EvaluationIds { get; init; } = new List<string>();

        public string? AssessmentId { get; init; }
    }

    /// <summary>
    /// Mirrors EvaluationPost, with an added Id that the post body has no member for.
    /// </summary>
    public class EvaluationPatch : CustomizableEntityBasePatch
    {
        public string? Id { get; init; }

        public string? TargetObjectId { get; init; }

        public ObjectType? TargetObjectType { get; init; }

        public string? Observations { get; init; }

        public string? Summary { get; init; }

        public string? Description { get; init; }

        public Instant? DueDate { get; init; }

        public EvaluationWorkItemStatus? WorkItemStatus { get; init; }

        public string? AssigneeId { get; init; }

        public string? GroupId { get; init; }

        public Priority? Priority { get; init; }

        public List<ObjectRef>? LinkedObjects { get; init; }

        public string? Reference { get; init; }
    }

    public class EvaluationPost : CustomizableEntityBasePatch
    {
        public string? TargetObjectId { get; init; }

        public ObjectType? TargetObjectType { get; init; }

        public string? Observations { get; init; }

        public string? Description { get; init; }

        public Instant? DueDate { get; init; }

        public EvaluationWorkItemStatus? WorkItemStatus { get; init; }

        public string? AssigneeId { get; init; }

        public string? GroupId { get; init; }

        public Priority? Priority { get; init; }

        public List<ObjectRef>? LinkedObjects { get; init; }

        public string? Reference { get; init; }

        public string? Summary { get; init; }
    }
}
