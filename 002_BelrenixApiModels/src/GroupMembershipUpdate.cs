/*
 * User ids for a group membership change; null when not given.
 */
using NodaTime;

namespace Belrenix.Api.Models;

public class GroupMembershipUpdate
{
  public string[]? UserIds { get; set; }
}
