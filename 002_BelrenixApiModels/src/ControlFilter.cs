/*
 * Selects controls by id, by request id or by freshness policy; both id lists start empty.
 */
using System.Collections.Generic;

namespace Belrenix.Api.Models
{
    public class ControlFilter
    {
        public List<string> ControlIds { get; init; } = new();
        public List<string>? RequestIds { get; init; } = new();
        public FreshnessPolicy? FreshnessPolicy { get; set; }
    }
}
