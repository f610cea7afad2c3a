/*
 * Selects issues by a list of ids, empty by default.
 */
namespace Belrenix.Api.Models;

public class IssueFilter
{
    public List<string> IssueIds { get; init; } = new List<string>();
}
