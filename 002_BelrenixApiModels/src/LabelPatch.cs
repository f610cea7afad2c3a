/*
 * Carries a partial, settable update to a label, including freshness fields. The id is init-only,
 * so it can be given only through the constructor or an object initializer.
 */
using NodaTime;

namespace Belrenix.Api.Models;

public class LabelPatch : BaseSettableObject, FreshnessPatch
{
    public string? Id { get; init; }
    public string? Name { get; set; }
    public string? Description { get; set; }
    public string? Notes { get; set; }
    public string? Freshness { get; set; }
    
    public Instant? FreshAsOfDate { get; set; }
    
    public bool? IsSystemTriggered { get; set; }

    public LabelPatch()
    {
    }

    public LabelPatch(string id)
    {
        Id = id;
    }
}
