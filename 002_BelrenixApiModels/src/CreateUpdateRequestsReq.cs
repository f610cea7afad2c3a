/*
 * Batch request in which requests to create and requests to update share the RequestPost shape.
 */
using System.Collections.Generic;

namespace Belrenix.Api.Models
{
    public class CreateUpdateRequestsReq
    {
        public List<RequestPost>? RequestsToCreate { get; init; }
        public List<RequestPost>? RequestsToUpdate { get; init; }
    }
}
