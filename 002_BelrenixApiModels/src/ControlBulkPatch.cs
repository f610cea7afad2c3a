/*
 * Applies one freshness value to many controls through a single shared ControlPatch.
 */
using System.Collections.Generic;

namespace Belrenix.Api.Models;

public class ControlBulkPatch
{
    public ControlBulkPatch(List<string> controlIds, string freshness, bool isSystemTriggered = false)
    {
        this.ControlIds = controlIds;

        // False becomes null, so the flag is present only when the change is system triggered.
        this.Patch = new ControlPatch
        {
            Freshness = freshness,
            IsSystemTriggered = isSystemTriggered ? true : null
        };
    }

    public List<string> ControlIds { get; init; }
    public ControlPatch Patch { get; init; }
}
