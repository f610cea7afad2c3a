/*
 * Represents someone a notification can go to, built from one of three sources: a full user record
 * with groups and invite details, a bare email address, or a sender's contact fields. The two
 * external constructors copy only email and name. Their remaining properties keep the initializers
 * (English, US, Los Angeles time, IsContact true, an empty group set), and UserId and
 * ProfilePhotoName stay null. GetInvalidRecipientString checks a user record and returns a reason
 * code, or null when the user may receive.
 */
using System.Net.Mail;

namespace Belrenix.Api.Models;

/// <summary>
/// Extends IBasicLocalizedUser with various additional fields that are needed for notifications.
///
/// Created an implementing class here, because it seems like only Notification Service should need this information
/// and extension, and it made more sense to have this in the API.
/// </summary>
public class NotificationRecipient : IBasicLocalizedUser, ILocalizable
{
	/// <summary>
	/// Copies every field from the user, replacing the default language, locale, time zone and
	/// IsContact with the user's own values.
	/// </summary>
	public NotificationRecipient(IUser user, HashSet<Group> groups, bool isExternalAuditor, bool isContact,
		string? inviteLink = null, string? ssoSubdomain = null)
	{
		UserId = user.UserId;
		Email = user.Email;
		GivenName = user.GivenName;
		Surname = user.Surname;
		ProfilePhotoName = user.ProfilePhotoName;
		Language = user.Language;
		Locale = user.Locale;
		TimeZone = user.TimeZone;
		IsContact = isContact;
		IsExternalAuditor = isExternalAuditor;
		InviteLink = inviteLink;
		SsoSubdomain = ssoSubdomain;
		Groups = groups;
	}

	/// <summary>
	/// Constructor for when a notification needs to be sent to an external email address that has no representation in
	/// our database, and isn't part of a group.
	/// </summary>
	public NotificationRecipient(MailAddress mailAddress)
	{
		// DisplayName becomes GivenName and Surname stays null, so FullName returns the display
		// name alone.
		Email = mailAddress.Address;
		GivenName = mailAddress.DisplayName;
	}

	/// <summary>
	/// Constructor for when a notification needs to be sent to an external email address that has no representation in
	/// our database, but requires all of the fields from a NotificationSender object.
	/// </summary>
	/// <remarks> The email here is used to gather NotificationRecipient details, event if it has a userId.</remarks>
	public NotificationRecipient(NotificationSender sender)
	{
		// UserId is not copied from the sender, so it stays null even when the sender has one.
		Email = sender.Email;
		GivenName = sender.GivenName;
		Surname = sender.Surname;
	}

	public string UserId { get; }
	public string Email { get; }
	public string GivenName { get; }
	public string? Surname { get; }
	/// <summary>
	/// Example: GivenName "A" with a null Surname gives "A"; with Surname "B" it gives "A B".
	/// </summary>
	public string FullName => (Surname is null) ? GivenName : $"{GivenName} {Surname}";
	public string ProfilePhotoName { get; }

	// See Notes in ILocalizable.cs for how language, locale, & timezone are pulled
	// They are part of ILocalizable, but we set defaults here if metadata lookups encounter problems.
	public string Language { get; } = "en";
	public string Locale { get; } = "US";
	public string TimeZone { get; } = "America/Los_Angeles";
	/// <summary>
	/// Joins language and locale with a hyphen, so the defaults give "en-US".
	/// </summary>
	public string LanguageLocale => Language + "-" + Locale;

	public bool IsExternalAuditor { get; }

	/// <summary>
	/// whether the user has been invited, regardless of status (all but User.Type.Contact included)
	/// </summary>
	public bool IsContact { get; } = true;

	public HashSet<Group> Groups { get; } = new();

	/// <summary>
	/// Used to set the invite link for Organization Invitation Notifications
	/// </summary>
	public string? InviteLink { get; }

	/// <summary>
	/// Subdomain for organization in SSO invitation notifications.
	/// </summary>
	public string? SsoSubdomain { get; }

	/// <summary>Checks to see if passed details are enough to set up a recipient.</summary>
	/// <param name="user">
	/// User details to test. This should be injected by the calling code; we don't have access to these other objects from
	/// an API.
	/// </param>
	/// <param name="sender">
	/// The sender of the notification. If supplied along with the notificationEvent param, will check whether the recipient
	/// can be filtered out based on that event.
	/// </param>
	/// <param name="notificationEvent">
	/// The event to be notified of. If supplied with the sender param, will check whether the recipient can be filtered out
	/// based on that event.
	/// </param>
	/// <returns>Null if the recipient is valid for notifications; else, a string describing the problem.</returns>
	public static string? GetInvalidRecipientString(IUser? user, NotificationSender? sender = null, NotificationEvent? notificationEvent = null)
	{
		// Checks go in this order: missing user, then state, then type, then self-send. The first
		// failing check's code is returned.
		if (user is null)
		{
			return "USER_NOT_FOUND";
		}

		// Only Active, Pending and Not_Invited users pass; any other state returns that state's
		// enum name as the reason.
		if (user.State is not UserState.Active and not UserState.Pending and not UserState.Not_Invited)
		{
			return user.State.ToString();
		}

		// Only Unknown and Contact user types pass; unlike the sender check, ServiceAccount is
		// rejected here.
		if ((user.Type is not OrgUserType.Unknown) && (user.Type is not OrgUserType.Contact))
		{
			return user.Type.ToString();
		}

		// Note that this is entirely for single-recipient notifications
		if (sender != null && notificationEvent != null && NotificationChannelExtensions.SELF_SEND_DISABLED_EVENTS.Contains(notificationEvent.Value) &&
			sender.UserId == user.UserId)
		{
			// Reached only when both sender and event are given, the event is in
			// SELF_SEND_DISABLED_EVENTS, and the sender's UserId equals the recipient's.
			return "SELF_SEND_DISABLED";
		}

		return null;
	}
}
