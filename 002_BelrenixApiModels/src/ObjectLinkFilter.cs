/*
 * Optional filters on child object IDs and types for listing links; either collection may be left
 * null.
 */
namespace Belrenix.Api.Models;

/// <summary>
/// Filtering object to encapsulate details about which objects to return in a ListObjects call.
/// </summary>
public class ObjectLinkFilter
{
	public ICollection<string>? ChildObjectIds { get; init; }
	public ICollection<ObjectType>? ChildObjectTypes { get; init; }
}
