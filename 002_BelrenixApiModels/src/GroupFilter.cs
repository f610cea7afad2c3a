/*
 * Selects groups by id; the set drops duplicates, and null means unset.
 */
namespace Belrenix.Api.Models;

public class GroupFilter
{
  public HashSet<string>? GroupIds { get; init; }
}
