/*
 * Carries an optional invite link and an optional contact flag.
 */
namespace Belrenix.Api.Models;

public class InviteActionLink
{
    public string? InviteLink { get; init; }
    public bool? IsContact { get; init; }
}
