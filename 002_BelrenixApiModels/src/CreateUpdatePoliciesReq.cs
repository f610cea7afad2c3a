/*
 * Batch request holding policies to create and patches for policies to update.
 */
using System.Collections.Generic;

namespace Belrenix.Api.Models
{
    public class CreateUpdatePoliciesReq
    { 
        public IEnumerable<PolicyPost>? PoliciesToCreate { get; init; }
        public IEnumerable<PolicyPatch>? PoliciesToUpdate { get; init; }
    }
}
