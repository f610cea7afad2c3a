using System.Collections.Generic;
using NodaTime;

namespace Belrenix.Api.Models;

/// <summary>
/// Selects activity records for one object by activity codes and an optional time window, with a
/// page size.
/// </summary>
public class ActivityFilter
{
    /// <summary>
    /// The constructor leaves Newer false and PageSize at 50, so set them in an initializer when
    /// other values are needed.
    /// </summary>
    public ActivityFilter(ObjectType objectType, string objectId, HashSet<string> activityReferenceInternationalizationCodes, Instant? newerThan, Instant? olderThan)
    {
        ObjectType = objectType;
        ObjectId = objectId;
        ActivityReferenceInternationalizationCodes = activityReferenceInternationalizationCodes;
        NewerThan = newerThan;
        OlderThan = olderThan;
    }

    public ObjectType ObjectType { get; init; }
    public string ObjectId { get; init; }
    public HashSet<string> ActivityReferenceInternationalizationCodes { get; init; } = new();
    public bool Newer { get; init; }
    public Instant? NewerThan { get; init; }
    public Instant? OlderThan { get; init; }
    public int PageSize { get; init; } = 50;
}
