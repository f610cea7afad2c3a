/*
 * Describes one notification to be sent: its organization, sender, channel, event, referenced
 * objects, attributes and recipient lists. It also checks that these contents fit the channel and
 * event. The plain constructor fills the base fields and starts with empty recipient lists, which
 * callers replace through init. The serializer constructor chains to it, swaps in the deserialized
 * lists and then runs Validate. Validate first defers to Channel.ValidateEvent, then applies event
 * rules, then channel rules. Each rule goes through small assertion helpers, and the first broken
 * rule throws ArgumentException.
 */
using System.Net.Mail;
using System.Text.Json.Serialization;

namespace Belrenix.Api.Models;

/// <summary>
/// This class models a notification for the senders. A NotificationModel can be turned into a notification to send,
/// and is in fact how all Notifications are created.
/// </summary>
/// <exception cref="ArgumentException">If populated with invalid or inconsistent data.</exception>

// Thanks to the jenky json serializer's inability to directly deserialize immutable objects
// (which things like lists are if not explicitly stated), this class has to have a non-json
// constructor and a json one. 
public class NotificationModel : NotificationBase
{
	/// <summary>
	/// This constructor does not call Validate; in this class only the serializer constructor does,
	/// so a model built here is not checked by the channel and event rules below.
	/// </summary>
	public NotificationModel(string orgId, string senderId, NotificationChannel channel, NotificationEvent notificationEvent, List<NotificationObject>? objects = null, Dictionary<string, string>? attributes = null)
		: base(orgId, channel, notificationEvent, objects, attributes)
	{
		SenderId = senderId;
		// The lists start empty rather than null so ToString and callers can enumerate them
		// without checks, and init lets an object initializer replace them.
		UserRecipientIds = [];
		GroupRecipientIds = [];
		NonUserRecipients = [];
	}

	/// <summary>
	/// The user ID of the sender of this notification.
	/// </summary>
	public string SenderId { get; }

	public List<string> UserRecipientIds { get; init; }
	public List<string> GroupRecipientIds { get; init; }
	public List<MailAddress> NonUserRecipients { get; init; }


	/// <summary>
	/// Serializer constructor; do not use this one.
	/// </summary>
	[JsonConstructor]
	public NotificationModel(
		string orgId,
		string senderId,
		List<string>? userRecipientIds,
		List<string>? groupRecipientIds,
		List<MailAddress>? nonUserRecipients,
		NotificationChannel channel,
		NotificationEvent notificationEvent,
		List<NotificationObject>? objects = null,
		Dictionary<string, string>? attributes = null)
		: this(orgId, senderId, channel, notificationEvent, objects, attributes)
	{
		// These run after the chained constructor and overwrite its empty lists; a recipient list
		// that arrives as null becomes an empty list.
		UserRecipientIds = userRecipientIds ?? [];
		GroupRecipientIds = groupRecipientIds ?? [];
		NonUserRecipients = nonUserRecipients ?? [];

		// Validation runs last, so objects and attributes from the base constructor and the
		// recipient lists are all in place before any rule reads them.
		Validate();
	}

	/// <summary>
	/// Debugging method.
	/// </summary>
	/// <returns>A string representation of the notification.</returns>
	public override string ToString()
	{
		// GroupRecipientIds is not part of this string.
		return
			$"NotificationModel" +
			$"(" +
			$"orgId: {OrgId}, " +
			$"senderId: {SenderId}, " +
			$"userRecipientIds: {string.Join(", ", UserRecipientIds)}, " +
			$"nonUserRecipients: {string.Join(", ", NonUserRecipients)}, " +
			$"channel: {Channel}, " +
			$"notificationEvent: {NotificationEvent}, " +
			$"objects: {string.Join(", ", Objects)}, " +
			$"attributes: {string.Join(", ", Attributes)}" +
			$")";
	}

	/// <summary>
	/// Checks stop at the first ArgumentException. A channel or event not named in a switch gets no
	/// checks beyond Channel.ValidateEvent. AssertAllObjectsAreOfType passes on an empty list, so
	/// channels checked only by type, such as AssignedTaskDue or ApprovalDue, accept zero objects.
	/// </summary>
	private void Validate()
	{
		// Just do this for now; it's a good catch-all. We can always add more to any channel
		// as necessary.

		Channel.ValidateEvent(NotificationEvent);

		// Then do this:
		switch (NotificationEvent)
		{
			case NotificationEvent.ObjectDue:
				AssertHasAtLeastNObjects(1);
				AssertHasAttributes(["daysUntilDue"]);
				// The key is known to be present because AssertHasAttributes ran first; a value of
				// "3" passes, while "three" or "" throws.
				if (!int.TryParse(Attributes?["daysUntilDue"], out _))
				{
					throw new ArgumentException("Object Due notification message must be an integer");
				}

				break;

		}
		switch (Channel)
		{
			case NotificationChannel.AssignedTaskDue:
			case NotificationChannel.CreatedTaskPastDue:
				AssertAllObjectsAreOfType(ObjectType.Task);
				break;
			case NotificationChannel.AssignedTaskDueDateChanged:
			case NotificationChannel.CreatedTaskSubmitted:
				// Requiring at least one object matters here, because TrueForAll on an empty list
				// returns true and would let a change-less update through.
				AssertHasAtLeastNObjects(1);
				AssertAllObjectsAreOfType(ObjectType.Task);
				if (!Objects.TrueForAll(o => o.FieldChange is not null))
				{
					throw new ArgumentException("All objects for Task Updated notification must have a field change");
				}
				break;
			case NotificationChannel.AuditDigest:
				AssertHasNObjects(1);
				AssertAllObjectsAreOfType(ObjectType.Audit);
				break;
			case NotificationChannel.DownloadReady:
				AssertHasAtLeastNObjects(1);
				// The at-least-one check above guards this index. Every export event needs an
				// ExportFile first, and the nested switch then rules on any further objects.
				if (Objects[0].ObjectType != ObjectType.ExportFile)
				{
					throw new ArgumentException("The first object for Export Control Csv Download Ready notifications must be an ExportFile");
				}

				// Example: ExportRisks with [ExportFile, RiskRegister] passes, while [ExportFile]
				// alone fails the count. ExportAuditProof, ExportControls and any unlisted event
				// place no limit on the objects after the first.
				switch (NotificationEvent)
				{
					case NotificationEvent.ExportAssessmentDocx:
					case NotificationEvent.ExportEvaluations:
						if (Objects.Count != 2)
						{
							throw new ArgumentException("Two objects must be specified for assessment-related exports");
						}
						if (Objects[1].ObjectType != ObjectType.Assessment)
						{
							throw new ArgumentException("The second object assessment-related exports must be an assessment");
						}

						break;
					case NotificationEvent.ExportAuditProof:
					case NotificationEvent.ExportControls:
						break;
					case NotificationEvent.ExportControlsCsv:
						// ExportControlsCsv accepts one object or two, and a second object must be
						// a Program.
						if (Objects.Count > 2)
						{
							throw new ArgumentException("Too many objects specified for a Control CSV Export");
						}
						if (Objects.Count == 2 && Objects[1].ObjectType != ObjectType.Program)
						{
							throw new ArgumentException("The second object for a Control CSV Export must be a program");
						}

						break;
					case NotificationEvent.ExportDocx:
					case NotificationEvent.ExportPolicyDocx:
					case NotificationEvent.ExportReportDocx:
					case NotificationEvent.ExportSsp:
						if (Objects.Count != 2)
						{
							throw new ArgumentException("Two objects must be specified for program-related exports");
						}
						if (Objects[1].ObjectType != ObjectType.Program)
						{
							throw new ArgumentException("The second object program-related exports must be a program");
						}

						break;
					case NotificationEvent.ExportRisks:
						if (Objects.Count != 2)
						{
							throw new ArgumentException("Two objects must be specified for risk-related exports");
						}
						if (Objects[1].ObjectType != ObjectType.RiskRegister)
						{
							throw new ArgumentException("The second object risk-related exports must be a risk register");
						}

						break;
				}
				break;

			case NotificationChannel.Freshness:
				AssertHasAtLeastNObjects(1);
				break;

			case NotificationChannel.ApprovalDue:
				AssertAllObjectsAreOfType(ObjectType.Approval);
				break;

			case NotificationChannel.ApprovalAssigned:
				AssertHasAtLeastNObjects(1);
				AssertAllObjectsAreOfType(ObjectType.Approval);
				break;
			case NotificationChannel.ApprovalUpdated:
				AssertHasAtLeastNObjects(1);
				AssertAllObjectsAreOfType(ObjectType.Approval);
				if (!Objects.TrueForAll(o => o.FieldChange is not null))
				{
					throw new ArgumentException("All objects for Approval Updated notification must have a field change");
				}
				break;

			case NotificationChannel.IssueDue:
				AssertAllObjectsAreOfType(ObjectType.Issue);
				break;
			case NotificationChannel.IssueUpdated:
				AssertHasAtLeastNObjects(1);
				AssertAllObjectsAreOfType(ObjectType.Issue);
				if (!Objects.TrueForAll(o => o.FieldChange is not null))
				{
					throw new ArgumentException("All objects for Issue Updated notification must have a field change");
				}
				break;

			// Mention checks only the object count and the message attribute; object types are not
			// restricted.
			case NotificationChannel.Mention:
				AssertHasAtLeastNObjects(1);
				AssertHasAttributes(["message"]);
				break;
			case NotificationChannel.QuestionnaireSubmitted:
				// 1 respondent per submitted questionnaire
				AssertHasNObjects(1);
				AssertAllObjectsAreOfType(ObjectType.QuestionnaireInvitation);
				AssertHasAttributes(["respondentGivenName", "respondentSurname", "respondentEmail"]);
				break;
			case NotificationChannel.InactiveUsersDisabled:
				// no objects needed here -- attributes go to template
				AssertHasAtLeastNAttributes(1);
				break;
			case NotificationChannel.RequestDue:
				AssertAllObjectsAreOfType(ObjectType.Request);
				break;
			case NotificationChannel.RequestUpdated:
				AssertHasAtLeastNObjects(1);
				AssertAllObjectsAreOfType(ObjectType.Request);
				if (!Objects.TrueForAll(o => o.FieldChange is not null))
				{
					throw new ArgumentException("All objects for Request Updated notification must have a field change");
				}
				break;
			case NotificationChannel.RoleAssignment:
				AssertHasAttributes(["role"]);
				AssertHasAtLeastNObjects(1);
				break;
			// Only the listed System events have requirements; any other System event passes with
			// any objects and attributes.
			case NotificationChannel.System:
				switch (NotificationEvent)
				{
					case NotificationEvent.InvitationNewOrg:
						AssertHasAttributes(["link", "newOrgName"]);
						break;
					case NotificationEvent.InvitationQuestionnaire:
					case NotificationEvent.InvitationQuestionnaireReminder:
						AssertHasAttributes(["link"]);
						AssertHasNObjects(1);
						AssertAllObjectsAreOfType(ObjectType.QuestionnaireInvitation);
						break;
					case NotificationEvent.InvitationUser:
						AssertHasAttributes(["link"]);
						break;
					case NotificationEvent.NewSso:
					case NotificationEvent.NewSsoReminder:
						AssertHasAttributes(["isValidUser", "isGoogleUser", "isOffice365User", "isSsoUser"]);
						break;
					case NotificationEvent.VerifyEmail:
						AssertHasAttributes(["link"]);
						break;
				}

				break;
			case NotificationChannel.TaskTemplateError:
				AssertHasNObjects(2);
				// The pattern rejects a first object that is neither a TaskTemplate nor a
				// UserAccessCampaign. Indexing both slots is in range because exactly two objects
				// were asserted.
				if (Objects[0].ObjectType is not ObjectType.TaskTemplate and not ObjectType.UserAccessCampaign)
				{
					throw new ArgumentException("first object is not a TaskTemplate or UserAccessCampaign");
				}

				if (Objects[1].ObjectType is not ObjectType.Task)
				{
					throw new ArgumentException("second object is not a Task");
				}

				AssertHasAttributes(["errorType"]);
				break;
			case NotificationChannel.UarReminderAutomatic:
			case NotificationChannel.UarReminderTriggered:
				AssertHasAttributes(["campaignName", "campaignId"]);
				break;
			case NotificationChannel.WorkAssignment:
				AssertHasAtLeastNObjects(1);
				// The first object's type decides the type every object must share. Example:
				// [Issue, Issue] passes, [Issue, Task] fails in AssertAllObjectsAreOfType, and
				// [Audit] reaches the default case and throws.
				var objectType = Objects[0].ObjectType;
				switch (objectType)
				{
					case ObjectType.Approval:
					case ObjectType.Evaluation:
					case ObjectType.Issue:
					case ObjectType.Request:
					case ObjectType.Task:
						AssertAllObjectsAreOfType(objectType);
						break;
					default:
						throw new ArgumentException(
							"Object types for Work Assignment notifications must be work items (approvals, evaluations, issues, requests, or tasks)");
				}

				break;

		}
	}

	/// <summary>
	/// Exact-count check: AuditDigest with zero or two objects throws here.
	/// </summary>
	private void AssertHasNObjects(int wantCount)
	{
		if (Objects.Count != wantCount)
		{
			throw new ArgumentException($"Exactly {wantCount} object(s) must be specified");
		}
	}

	private void AssertHasAtLeastNObjects(int wantCount)
	{
		if (Objects.Count < wantCount)
		{
			throw new ArgumentException($"At least {wantCount} object(s) must be specified");
		}
	}

	/// <summary>
	/// Uses Any, so an empty Objects list passes; callers pair it with a count check when at least
	/// one object is needed.
	/// </summary>
	private void AssertAllObjectsAreOfType(ObjectType wantType)
	{
		if (Objects.Any(o => o.ObjectType != wantType))
		{
			throw new ArgumentException($"All objects must have an object type of {wantType}");
		}
	}

	/// <summary>
	/// Checks keys only, so a key mapped to an empty string passes. When several keys are missing,
	/// the first one in list order is reported.
	/// </summary>
	private void AssertHasAttributes(List<string> wantAttributeKeys)
	{
		foreach (var wantAttributeKey in wantAttributeKeys)
		{
			if (!Attributes.ContainsKey(wantAttributeKey))
			{
				throw new ArgumentException($"Attribute {wantAttributeKey} is required");
			}
		}
	}

	/// <summary>
	/// Counts attribute entries of any key, without requiring particular names.
	/// </summary>
	private void AssertHasAtLeastNAttributes(int wantCount)
	{
		if (Attributes.Count < wantCount)
		{
			throw new ArgumentException($"At least {wantCount} object(s) must be specified");
		}
	}
}
