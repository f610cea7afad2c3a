/*
 * Defines the request record that ties an id to a control mitigation value and an optional target,
 * plus a generic helper that pairs up items of two sequences.
 */
namespace Belrenix.Api.Models;

public record LinkMitigationReq(string Id, double ControlMitigation, MitigationFactorTarget? Target = null);

#nullable disable
/// <summary>
/// Nullable warnings are off for this helper, so default values of T and U compile without
/// annotations.
/// </summary>
public static class LinkMitigationReqUtil<T, U>
{
    public static IEnumerable<(T, U)> ZipDefaults(IEnumerable<T> first, IEnumerable<U> second)
    {
        if(first.Count() < second.Count())
        {
            var seq = Enumerable.Repeat<T>(default, second.Count() - first.Count());
            return first.Concat(seq).Zip(second);
        }

        var defaultSeq = Enumerable.Repeat<U>(default, first.Count() - second.Count());
        return first.Zip(second.Concat(defaultSeq));
    }
}
