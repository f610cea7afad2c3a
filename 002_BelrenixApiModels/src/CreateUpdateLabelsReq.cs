/*
 * Batch of labels to create and to update, both as LabelRequest, plus link lists under string
 * keys.
 */
using System.Collections.Generic;

namespace Belrenix.Api.Models
{
    public class CreateUpdateLabelsReq
    {
        public List<LabelRequest>? LabelsToCreate { get; init; }
        public List<LabelRequest>? LabelsToUpdate { get; init; }
        public Dictionary<string, List<string>>? LinksToCreate { get; init; }
    }
}
