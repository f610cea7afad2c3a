/*
 * Models an org label with a name, description, freshness data and optional expiration, plus a
 * bulk patch that applies one freshness value to many labels.
 */
using NodaTime;

namespace Belrenix.Api.Models;

public class Label : CustomizableOrgEntityBase, IFreshnessData
{
    public string Name { get; init; } = "";

    public string Description { get; init; } = "";

    public string Freshness { get; init; } = "";
    public string? FreshnessPolicy { get; init; }
    public Period? FreshForDuration { get; init; }
    public Instant? FreshAsOfDate { get; init; }
    public string? FreshAsOfNote { get; init; }

    public Instant? Expiration { get; init; }
}

public class LabelBulkPatch
{
    public List<string> LabelIds { get; init; }
    public LabelPatch Patch { get; init; }

    public LabelBulkPatch(List<string> labelIds, string freshness, bool isSystemTriggered = false)
    {
        LabelIds = labelIds;
        // IsSystemTriggered becomes true when requested and null otherwise, never false, so a bulk
        // patch that is not system triggered leaves that field unset.
        Patch = new LabelPatch { Freshness = freshness, IsSystemTriggered = isSystemTriggered ? true : null };
    }
}
