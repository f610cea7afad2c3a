/*
 * Selects labels by a list of ids, empty by default.
 */
namespace Belrenix.Api.Models;

public class LabelFilter
{
    public List<string> LabelIds { get; init; } = new List<string>();
}
