/*
 * Group record that lists members and lead by email address; IsActive starts true unless set
 * otherwise.
 */
using NodaTime;
using System.Text.Json.Serialization;

namespace Belrenix.Api.Models;

public class GroupData : OrgEntityBase
{
  public string GroupId { get; init; } = "";
  public string GroupName { get; init; } = "";
  public List<string> UserEmails { get; init; } = new List<string>();
  public string GroupLeadEmail { get; init; } = "";
  public bool IsActive { get; init; } = true;
}
