/*
 * Request body that bundles a program, its section tree and requirement changes; each part is
 * nullable and may be omitted.
 */
using System.Collections.Generic;

namespace Belrenix.Api.Models
{
    public class CustomProgramRequest
    {
        public Program? ProgramPost { get; init; }
        public List<ProgramSectionTreeNode>? Sections { get; init; }
        public List<RequirementRequest>? RequirementsPatches { get; init; }
    }
}
