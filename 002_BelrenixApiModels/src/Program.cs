/*
 * A program record and the tree used to present its sections and requirements, where one node type
 * serves both kinds and nests recursively.
 */
using System.Collections.Generic;

#nullable enable

namespace Belrenix.Api.Models
{
    public class Program : OrgEntityBase
    {
        public string Name { get; init; } = "";
        public string? Description { get; init; }
    }

    public class ProgramSectionTreeNode
    {
        // Unique identifier of the Section or Requirement
        public string? Identifier { get; init; }
        // The name of the Section or Requirement
        public string? Name { get; init; }
        // The sort order of the Section or Requirement (null if unspecified, which is allowed)
        public int? SortOrder { get; init; }

        // Sections contained within this section (null if unspecified for leaf nodes)
        public List<ProgramSectionTreeNode>? Sections { get; init; }
        // Requirements contained within this section (null if unspecified for leaf nodes)
        public List<ProgramSectionTreeNode>? Requirements { get; init; }
    }
}
