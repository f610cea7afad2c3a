/*
 * Mutable holder for a user id, empty rather than null by default.
 */
namespace Belrenix.Common;

public class UserContext
{
    public string Id { get; set; } = "";
}
