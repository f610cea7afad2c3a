/*
 * Batch request with evaluations to create and patches for evaluations to update.
 */
using System.Collections.Generic;

namespace Belrenix.Api.Models
{
    public class CreateUpdateEvaluationsReq
    {
        public List<EvaluationPost>? EvaluationsToCreate { get; init; }
        public List<EvaluationPatch>? EvaluationsToUpdate { get; init; }

    }
}
