/*
 * Returns one required batch of organization entities for search indexing, with an optional
 * last-updated instant and last object ID that stay null when not supplied.
 */
using NodaTime;

namespace Belrenix.Api.Models;

/// <summary>
/// Type for response to search indexing API call for getting batches of objects.
/// </summary>
/// <typeparam name="E">The type of OrgEntityBase the collection contains.</typeparam>
public class ObjectsForIndexingResponse<E> where E : OrgEntityBase
{
	public required List<E> Objects { get; init; }
	public Instant? LastUpdatedOn { get; init; }
	public string? LastObjectId { get; init; }
}
