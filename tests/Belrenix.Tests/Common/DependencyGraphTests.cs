/*
 * Tests that DependencyGraph puts each node before the nodes it depends on. A cycle makes sorting
 * throw unless the alternates callback offers a replacement edge.
 */
using System.Collections.Immutable;
using Belrenix.Common.Util.Graph;
using Xunit;

namespace Belrenix.Tests.Common;

public class DependencyGraphTests
{
    private static DependencyGraph<string> Graph(Func<Edge<string>, IEnumerable<Edge<string>>>? alternates, params (string From, string To)[] edges) =>
        new(edges.Select(edge => new Edge<string>(edge.From, edge.To)), alternates);

    [Fact]
    public void SortEmitsDependentsBeforeTheirDependencies()
    {
        var mapping = new Dictionary<string, ImmutableHashSet<string>>
        {
            ["A"] = ["B", "C"], ["B"] = ["C"], ["D"] = []
        }.ToImmutableDictionary();

        // Nodes with no unsorted dependents come out first. A and D have none, B follows once A is
        // out, and C comes last.
        Assert.Equal(["A", "D", "B", "C"], new DependencyGraph<string>(mapping).Sort());
    }

    [Fact]
    public void CycleThrowsUnlessAlternateEdgesBreakIt()
    {
        // With no alternates, X is emitted, but A and B each keep one dependent from the other.
        // Sorting throws, and the message reports both the solved prefix and that stuck state.
        var error = Assert.Throws<InvalidDataException>(() => Graph(_ => null!, ("X", "A"), ("A", "B"), ("B", "A")).Sort().ToList());
        Assert.Contains("Solved: X -> ?", error.Message);
        Assert.Contains("A (1 unsorted dependents)", error.Message);
        Assert.Contains("B (1 unsorted dependents)", error.Message);

        // Here the callback swaps B -> A for B -> C, which breaks the cycle.
        var resolved = Graph(edge => edge.From == "B" ? [new Edge<string>("B", "C")] : null!, ("X", "A"), ("A", "B"), ("B", "A"));
        Assert.Equal(["X", "A", "B", "C"], resolved.Sort());
    }
}
