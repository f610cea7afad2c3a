/*
 * Base for organization-scoped entities whose ID, audit fields, status and permissions may all be
 * absent. Only OrgId is required, and the constructor sets it once.
 */
using System.Text.Json.Serialization;
using Belrenix.Api.Permissions;
using NodaTime;

namespace Belrenix.Api.Models;

public abstract class NullableOrgEntityBase
{
	public NullableOrgEntityBase(string orgId)
	{
		OrgId = orgId;
	}

	public string OrgId { get; }
	public string? Id { get; init; }
	public string? CreatedBy { get; init; }
	public string? UpdatedBy { get; init; }
	public Instant? CreatedOn { get; init; }
	public Instant? UpdatedOn { get; init; }
	public ObjectStatus? Status { get; init; }
	public List<string>? Permissions { get; init; }
	/// <summary>
	/// Built fresh on every read by parsing each permission string as a long and casting it to
	/// Permission; a non-numeric string makes long.Parse throw. JsonIgnore keeps it out of
	/// serialized output.
	/// </summary>
	[JsonIgnore]
	public PermissionList? PermissionList => Permissions is null
		? null
		: new(Permissions.Select(permString => (Permission)long.Parse(permString)));
}
