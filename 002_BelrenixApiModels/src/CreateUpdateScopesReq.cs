/*
 * Batch request in which scopes to create and scopes to update both use ScopePost.
 */
using System.Collections.Generic;

namespace Belrenix.Api.Models
{
    public class CreateUpdateScopesReq
    {
        public IEnumerable<ScopePost>? ScopesToCreate { get; init; }
        public IEnumerable<ScopePost>? ScopesToUpdate { get; init; }
    }
}
