/*
 * Approval work item tied to a source object, with optional parent links and flags for parent and
 * child roles.
 */
namespace Belrenix.Api.Models
{
    public class Approval : WorkItemEntity
    {
        public string? Key { get; init; }
        public string? Summary { get; init; }
        public ObjectType SourceType { get; set; }
        public required string SourceId { get; set; }
        public string? SourceName { get; set; }
        public string? SourceParentId { get; init; }
        public string? Description { get; init; }
        public string? AssigneeId { get; init; }
        public string? Priority { get; init; }
        public string? ParentId { get; init; }
        public string? ReviewComments { get; init; }

        /// <summary>
        /// The approval's target is its source object, so the target type and id always mirror
        /// SourceType and SourceId.
        /// </summary>
        public override ObjectType? GetTargetType() => SourceType;

        public override string? GetTargetId() => SourceId;
        public bool IsParent { get; init; }
        public bool IsChild { get; init; }
    }
}
