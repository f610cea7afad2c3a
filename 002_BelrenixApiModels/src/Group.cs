/*
 * Named group of users; the HashSet keeps each user id once, and IsSystemGroup marks the special
 * group.
 */
using System.ComponentModel.DataAnnotations;
using NodaTime;

namespace Belrenix.Api.Models;

public class Group : OrgEntityBase
{
  public string Name { get; init; } = "";

  // We currently only use this for the group "Everyone" (who on the app are we targeting), so this should almost
  // never be true.
  public bool IsSystemGroup { get; init; }

  public HashSet<string> UserIds { get; init; } = new HashSet<string>();
}
