/*
 * Filter that selects approvals by id; the list starts empty.
 */
using System.Collections.Generic;

namespace Belrenix.Api.Models
{
    public class ApprovalFilter
    {
        public List<string> ApprovalIds { get; init; } = new List<string>();
    }
}
