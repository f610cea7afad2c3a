/*
 * Carries the optional name and description of a label request.
 */
using System.Diagnostics.CodeAnalysis;

namespace Belrenix.Api.Models
{
    public class LabelRequest : CustomizableEntityBasePatch
    {
        public string? Name { get; init; }
        public string? Description { get; init; }
    }
}
