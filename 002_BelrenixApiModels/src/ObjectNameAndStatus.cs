/*
 * A flat row describing an object and its parent for search results. String fields default to
 * empty, so they read as "" rather than null unless null is assigned explicitly.
 */
namespace Belrenix.Api.Models;

/// <summary>
/// Used with the WhereWhat search endpoint
/// </summary>
public class ObjectNameAndStatus
{
	/// <summary>
	/// Enum fields such as Type, Status, ParentType and ParentStatus have no initializer and take
	/// their enum's zero value when unset.
	/// </summary>
	public ObjectType Type { get; init; }
	public string OrgId { get; init; } = "";
	public string Id { get; init; } = "";
	public string Name { get; init; } = "";
	public string Identifier { get; init; } = "";
	public string Reference { get; init; } = "";
	public ObjectStatus Status { get; init; }
	public ObjectType ParentType { get; init; }
	public string ParentId { get; init; } = "";
	public string ParentName { get; init; } = "";
	public ObjectStatus ParentStatus { get; init; }

	// Description and Health are nullable in the Database.
	public string Description { get; init; } = "";
	public string Health { get; init; } = "";

	/// <summary>
	/// Indicates whether a user can also link as well as view tasks. Only relevant for some situations.
	/// </summary>
	public bool CanLink { get; init; }

	/// <summary>
	/// Private tasks do not recieve TransferTasksToPrimaryOwner. Only relevant for some situations.
	/// </summary>
	public bool IsPrivate { get; init; }

	/// <summary>
	/// This is computed on display, doesn't come from the database
	/// </summary>
	public string Freshness { get; init; } = "";
};
