/*
 * Request to change a user's email from the current address to a new one.
 */
namespace Belrenix.Api.Models;

public class ChangeUserEmailRequest
{
    public string CurrentEmail { get; init; } = "";
    public string NewEmail { get; init; } = "";
}
