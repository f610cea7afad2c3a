/*
 * Policy records and revisions, plus request bodies for creating and changing a policy; both
 * bodies extend CustomizableEntityBasePatch and can carry links to other records.
 */
using NodaTime;

using System.Collections.Generic;

#nullable enable
namespace Belrenix.Api.Models
{
    public class PolicyRevision : OrgEntityBase
    {
        /// <summary>
        /// PolicyId is required, so every revision must name its policy when it is built.
        /// </summary>
        public required string PolicyId { get; init; }
        public string? Name { get; init; }
        public string? Description { get; init; } = null;
        public string? RevisionStatus { get; init; }
        public Instant? DueDate { get; init; }
    }

    public class Policy: OrgEntityBase
    {
        public string? Name { get; init; } = null;
        public string? Description { get; init; }
    }

    
    /// <summary>
    /// Unlike PolicyPost, the patch also carries Id and Status.
    /// </summary>
    public class PolicyPatch : CustomizableEntityBasePatch
    {
        public string? Description { get; init; }
        public string? Name { get; init; }
        public string? OwnerId { get; init; }
        public List<ObjectRef>? LinkedObjects { get; init; }
        public string? Id { get; init; }
        public ObjectStatus? Status { get; init; }
        
    }

    public class PolicyPost : CustomizableEntityBasePatch
    {
        public string? Description { get; init; }
        public string? Name { get; init; }
        public string? OwnerId { get; init; }
        public List<ObjectRef>? LinkedObjects { get; init; }
    }
}
