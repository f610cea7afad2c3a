/*
 * Carries related requirement mappings to create, with an optional job id that stays settable.
 */
using System.Collections.Generic;

namespace Belrenix.Api.Models
{
    public class CreateUpdateRelatedRequirementsReq
    {
        public string? JobId { get; set; }
        public List<RelatedRequirementsPost>? RelatedRequirementsMappingsToCreate { get; init; }
    }
}
