/*
 * Batch of controls to create and to update, plus requirement links given as lists of strings
 * under string keys.
 */
using System.Collections.Generic;

namespace Belrenix.Api.Models
{
    public class CreateUpdateControlsReq
    {
        public List<ControlPost>? ControlsToCreate { get; init; }
        public List<ControlPost>? ControlsToUpdate { get; init; }
        public Dictionary<string, List<string>>? RequirementLinksToCreate { get; init; }
    }
}
