/*
 * Pairs an optional object ID with an optional object type; either may be null.
 */
namespace Belrenix.Api.Models;

/// <summary>
/// Simple object type and ID.
/// </summary>
public class ObjectRef
{
	public string? ObjectId { get; init; }
	public ObjectType? ObjectType { get; init; }
}
