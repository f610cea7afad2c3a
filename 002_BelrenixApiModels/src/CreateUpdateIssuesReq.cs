/*
 * Batch request holding issues to create and patches for issues to update.
 */
using System.Collections.Generic;

namespace Belrenix.Api.Models
{
    public class CreateUpdateIssuesReq
    {
        public IEnumerable<IssuePost>? IssuesToCreate { get; init; }
        public IEnumerable<IssuePatch>? IssuesToUpdate { get; init; }
    }
}
