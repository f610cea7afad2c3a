/*
 * A new group's name, with an optional lead id and optional user ids.
 */
using System.ComponentModel.DataAnnotations;
using NodaTime;

namespace Belrenix.Api.Models;

public class GroupPost
{
  public string Name { get; init; } = "";
  public string? GroupLeadId { get; init; }

  public string[]? UserIds { get; init; }
}
