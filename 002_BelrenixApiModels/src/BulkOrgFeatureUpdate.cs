/*
 * Applies one feature update to one feature across several organizations; all three fields are
 * required.
 */
using System.Collections.Generic;

namespace Belrenix.Api.Models
{
    public class BulkOrgFeatureUpdate
    {
        public required List<string> OrganizationIds { get; init; }
        public required string FeatureId { get; init; }
        public required FeatureUpdate FeatureUpdate { get; init; }
    }
}
