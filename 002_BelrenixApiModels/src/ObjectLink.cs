/*
 * Links a parent object, given by type and ID, to a child object ID within an organization; all
 * three must be set at creation.
 */
namespace Belrenix.Api.Models;

// In the database this is ObjectLink
public class ObjectLink : OrgEntityBase
{
	public required ObjectType ParentObjectType { get; init; }
	public required string ParentObjectId { get; init; }
	public required string ChildObjectId { get; init; }
}
