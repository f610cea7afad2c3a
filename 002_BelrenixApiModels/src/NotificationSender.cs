/*
 * Captures a notification sender's contact fields from a user record, with a user ID passed
 * separately. It also offers a static check of whether a user may send.
 */
namespace Belrenix.Api.Models;

/// <summary>
/// Indicates the sender of a notification.
/// </summary>
public class NotificationSender
{
	/// <summary>
	/// UserId comes from the separate parameter, not from the user record, and stays null when
	/// omitted. NotificationRecipient's self-send check compares it with the recipient's UserId.
	/// </summary>
	public NotificationSender(IUserBase user, string? userId = null)
	{
		Email = user.Email;
		GivenName = user.GivenName;
		Surname = user.Surname;
		ProfilePhotoName = user.ProfilePhotoName;
		UserId = userId;
	}

	public string Email { get; }
	public string GivenName { get; }
	public string? Surname { get; }
	public string? FullName => GivenName + " " + Surname;
	public string ProfilePhotoName { get; }
	public string? UserId { get; }

	/// <summary>Checks to see if the sender is a valid sender for notifications.</summary>
	/// <param name="user">
	/// User details to test. This should be injected by the calling code; we don't have access to these other objects from
	/// an API.
	/// </param>
	/// <returns>Null if the sender is valid for notifications; else, a string describing the problem.</returns>
	public static string? GetInvalidSenderString(IUser? user)
	{
		if (user is null)
		{
			return "USER_NOT_FOUND";
		}

		if (user.State is not UserState.Active and not UserState.Pending and not UserState.Not_Invited)
		{
			return user.State.ToString();
		}

		// Accepts Unknown, Contact and ServiceAccount types, after the same state check recipients
		// get; any other type returns its enum name as the reason.
		if (user.Type is not OrgUserType.Unknown and not OrgUserType.Contact and not OrgUserType.ServiceAccount)
		{
			return user.Type.ToString();
		}

		return null;
	}
}
