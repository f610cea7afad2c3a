/*
 * Batch of vendors to create and to update, plus separate lists of control links and risk links,
 * each under a string key.
 */
using System.Collections.Generic;

namespace Belrenix.Api.Models
{
    public class CreateUpdateVendorsReq
    {
        public List<VendorRequest>? VendorsToCreate { get; init; }
        public List<VendorRequest>? VendorsToUpdate { get; init; }
        public Dictionary<string, List<string>>? ControlLinksToCreate { get; init; }
        public Dictionary<string, List<string>>? RiskLinksToCreate { get; init; }
    }
}
