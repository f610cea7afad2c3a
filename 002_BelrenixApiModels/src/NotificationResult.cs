/*
 * Holds one stored delivery outcome (notification ID, stage reached, success flag and message) on
 * top of the organization-scoped base entity.
 */
using System.Text.Json.Serialization;

namespace Belrenix.Api.Models
{
	/// <summary>
	/// Model for NotificationResult returned from database for display in Admin Util's notifications dashboard.
	/// </summary>
	public class NotificationResult : OrgEntityBase
	{
		/// <summary>
		/// The properties are get-only, so this constructor is the only way to fill them, and the
		/// serializer uses it when reading results.
		/// </summary>
		[JsonConstructor]
		public NotificationResult(
			string notificationId,
			NotificationStage stage,
			bool success,
			string message)
		{
			NotificationId = notificationId;
			Stage = stage;
			Success = success;
			Message = message;
		}

		public string NotificationId { get; }
		public NotificationStage Stage { get; }
		public bool Success { get; }
		public string Message { get; }
	}
}
