/*
 * Batch of risks to create, activation patches for risks to update, and mitigation links under
 * string keys.
 */
using System.Collections.Generic;

namespace Belrenix.Api.Models
{
    public class CreateUpdateRisksReq
    {
        public List<RiskPost>? RisksToCreate { get; init; }
        public List<RiskActivationPatch>? RisksToUpdate { get; init; }
        public Dictionary<string, List<LinkMitigationReq>>? LinksToCreate { get; init; }
    }
}
