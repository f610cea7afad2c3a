/*
 * References one object from a notification by ID and type, plus an optional field change.
 * NotificationModel's validation requires that field change on update channels such as
 * IssueUpdated.
 */
namespace Belrenix.Api.Models;

/// <summary>
/// This class models an object that was referred to in a notification.
/// </summary>
public sealed class NotificationObject
{
	public NotificationObject(string objectId, ObjectType objectType, FieldChange? fieldChange = null)
	{
		ObjectId = objectId;
		ObjectType = objectType;
		FieldChange = fieldChange;
	}

	public string ObjectId { get; init; }

	public ObjectType ObjectType { get; init; }

	public FieldChange? FieldChange { get; init; }

	public override string ToString()
	{
		return $"NotificationObject: ObjectId={ObjectId}, ObjectType={ObjectType}, FieldChange={FieldChange}";
	}
}
