/*
 * Orders the nodes of a dependency map by repeatedly emitting nodes that no remaining node depends
 * on. SortUntilCycle counts each node's dependents and emits nodes whose count is zero; emitting a
 * node lowers the counts of its dependencies. It stops when no zero-count node is left and reports
 * the rest. Sort then offers the edges between unsolved nodes to the optional callback, rebuilds
 * the graph once with the replacements and sorts again, or throws listing both groups.
 */
using System.Collections.Immutable;
using System.IO;

namespace Belrenix.Common.Util.Graph
{
    // @formatter:off
    public class DependencyGraph<TNode>
    {
        /// <summary>
        /// Keys are dependents and values are their dependencies; a node that only ever appears as
        /// a dependency has no key.
        /// </summary>
        private ImmutableDictionary<TNode, ImmutableHashSet<TNode>> AdjacencyList { get; init; }
        private readonly Func<Edge<TNode>, IEnumerable<Edge<TNode>>>? _getAlternateEdges;

        /// <summary>
        /// Each key also yields an edge to default, so the key survives a rebuild even when all its
        /// edges are replaced; the edge-list constructor drops null targets.
        /// </summary>
        private IEnumerable<Edge<TNode>> Edges =>
            AdjacencyList.SelectMany(keyPair =>
                keyPair.Value
                    .Select(dependency => new Edge<TNode>(keyPair.Key, dependency))
                    .Append(new Edge<TNode>(keyPair.Key, default!)));

        public DependencyGraph(ImmutableDictionary<TNode, ImmutableHashSet<TNode>> dependencyMapping, Func<Edge<TNode>, IEnumerable<Edge<TNode>>>? getAlternateEdge = null)
        {
            AdjacencyList = dependencyMapping;
            _getAlternateEdges = getAlternateEdge;
        }

        /// <summary>
        /// Grouping by From leaves out nodes that appear only as To, but GetInDegrees still counts
        /// them as nodes.
        /// </summary>
        public DependencyGraph(IEnumerable<Edge<TNode>> edges, Func<Edge<TNode>, IEnumerable<Edge<TNode>>>? getAlternateEdges = null)
            : this(edges.GroupBy(edge => edge.From,
                    edge => edge.To,
                    (dependent, dependencies) => KeyValuePair.Create(dependent, dependencies.Where(dependency => dependency != null).Select(dependency => dependency!).ToImmutableHashSet()))
                .ToImmutableDictionary(), getAlternateEdges)
        {
        }

        public IEnumerable<TNode> Sort()
        {
            (var solved, var unsolved) = SortUntilCycle();
            if (unsolved is null) return solved;

            if (_getAlternateEdges is not null)
            {
                var unsolvedNodeSet = unsolved.Select(unsolvedNode => unsolvedNode.Node).ToHashSet();
                // Only edges whose two ends are both unsolved are offered, and a null reply keeps
                // that edge. The sequence is lazy, so the callback runs again each time it is
                // enumerated.
                IEnumerable<AlternateEdgeSet<TNode>> alternateEdgeSets = unsolved
                    .SelectMany(unsolvedNode => (AdjacencyList.TryGetValue(unsolvedNode.Node, out var dependencies) ? dependencies : ImmutableHashSet<TNode>.Empty)
                        .Where(dependency => unsolvedNodeSet.Contains(dependency))
                        .Select(unsolvedDependency => new Edge<TNode>(unsolvedNode.Node, unsolvedDependency)))
                    .Select(edge => (edge, newEdges: _getAlternateEdges(edge)))
                    .Where(tuple => tuple.newEdges is not null)
                    .Select(tuple => new AlternateEdgeSet<TNode>(tuple.edge, tuple.newEdges!));
                // The rebuilt graph gets no callback, so a cycle that remains after this one round
                // reaches the throw.
                if (alternateEdgeSets.Any()) return WithAlternateEdges(alternateEdgeSets).Sort();
            }

            throw new InvalidDataException($"""
                 A circular dependency was encountered while solving the graph and it couldn't be
                 resolved:
                 [ Solved: {string.Join(" -> ", solved)} -> ? ]
                 [ Unsolved: {string.Join(", ", unsolved)} ]
                 """.CollapseWhitespace());
        }

        private DependencyGraph<TNode> WithAlternateEdges(IEnumerable<AlternateEdgeSet<TNode>> alternateEdgeSets)
        {
            // An empty replacement list keeps the old edge, and record equality lets the set match
            // edges by value.
            var replacedEdges = alternateEdgeSets.Where(alternateEdgeSet => alternateEdgeSet.NewEdges.Any()).Select(alternateEdgeSet => alternateEdgeSet.OldEdge).ToHashSet();
            return new DependencyGraph<TNode>(
                Edges.Where(edge => !replacedEdges.Contains(edge)).Concat(alternateEdgeSets.SelectMany(alternateEdgeSet => alternateEdgeSet.NewEdges)));
        }

        public PartialSort SortUntilCycle()
        {
            // For example, if A depends on B and C and B depends on C, the counts are A 0, B 1 and
            // C 2, and the loop emits A, then B, then C.
            var dependentCounts = GetInDegrees();
            Queue<TNode> dependentNodes = new(dependentCounts
                .Where(keyPair => keyPair.Value == 0)
                .Select(keyPair => keyPair.Key)
                .OrderBy(node => node)); // to make sorting deterministic
            Queue<TNode> partialSort = new(dependentCounts.Count);

            while (dependentNodes.TryDequeue(out var dependentNode))
            {
                partialSort.Enqueue(dependentNode);

                if (!AdjacencyList.ContainsKey(dependentNode)) continue;
                foreach (var dependency in AdjacencyList[dependentNode].OrderBy(node => node)) // to make sorting deterministic
                {
                    // A count reaching zero means every dependent of that node has already been
                    // emitted.
                    if (dependency is not null && --dependentCounts[dependency] == 0)
                        dependentNodes.Enqueue(dependency);
                }
            }

            // Emitting fewer nodes than were counted means a cycle; its nodes and everything they
            // depend on keep nonzero counts.
            if (partialSort.Count != dependentCounts.Count)
            {
                var successfulNodes = partialSort.ToHashSet();
                return new PartialSort(partialSort, dependentCounts.Keys.Where(node => !successfulNodes.Contains(node)).Select(node => new UnsolvedNode(node, dependentCounts[node])));
            }
            return new PartialSort(partialSort);
        }

        /// <summary>
        /// Each dependency adds 1 and each key adds 0, so keys with no dependents still appear,
        /// with a count of zero.
        /// </summary>
        private Dictionary<TNode, int> GetInDegrees() => AdjacencyList
            .SelectMany(keyPair => keyPair.Value.Select(dependency => dependency is null ? ((TNode, int)?)null : (dependency, 1))
                .Append((keyPair.Key, 0)))
            .Where(tuple => tuple.HasValue)
            .GroupBy(tuple => tuple!.Value.Item1, tuple => tuple!.Value.Item2, (node, group) => (node, Sum: group.Sum()))
            .ToDictionary(tuple => tuple.node, tuple => tuple.Sum);

        /// <summary>
        /// UnsolvedDependentCount is the number of this node's dependents that were not yet
        /// emitted.
        /// </summary>
        public record UnsolvedNode(TNode Node, int UnsolvedDependentCount)
        {
            public override string ToString() => $"{Node} ({UnsolvedDependentCount} unsorted dependents)";
        }

        /// <summary>
        /// Unsolved is null only when every node was emitted, which Sort checks.
        /// </summary>
        public record PartialSort(IEnumerable<TNode> Solved, IEnumerable<UnsolvedNode>? Unsolved = null);
    }

    public record Edge<TNode>(TNode From, TNode To);

    public record AlternateEdgeSet<TNode>(Edge<TNode> OldEdge, IEnumerable<Edge<TNode>> NewEdges);
}
