/*
 * Partial group change; name, user ids and status all default to null.
 */
using System.ComponentModel.DataAnnotations;
using NodaTime;

namespace Belrenix.Api.Models;

public class GroupPatch
{
  public string? Name { get; set; }

  public string[]? UserIds { get; set; }

  public ObjectStatus? Status { get; set; }
}
