/*
 * Holds a delivery outcome reported after a send attempt. Compared with NotificationResult, it
 * adds the job ID and has no organization base.
 */
namespace Belrenix.Api.Models
{
	/// <summary>
	/// Model for NotificationResult posted by InfraService after attempting to send a notification,
	/// and handed off to XL for storage in the NotificationResults table.
	/// </summary>
	public class NotificationResultPost
	{
		public NotificationResultPost(
			string notificationId,
			string jobId,
			NotificationStage stage,
			bool success,
			string message)
		{
			NotificationId = notificationId;
			JobId = jobId;
			Stage = stage;
			Success = success;
			Message = message;
		}

		/// <summary>
		/// Init setters let an object initializer override values right after the constructor runs.
		/// </summary>
		public string NotificationId { get; init; }
		public string JobId { get; init; }
		public NotificationStage Stage { get; init; }
		public bool Success { get; init; }
		public string Message { get; init; }
	}
}
