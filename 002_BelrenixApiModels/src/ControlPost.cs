/*
 * Fields for creating or updating a control, all optional. Implementation and testing status are
 * enums here, while Control holds them as strings, and scopes are given as a list of strings.
 */
using System.Collections.Generic;

namespace Belrenix.Api.Models
{
    public class ControlPost : CustomizableEntityBasePatch
    {
        public string? ControlIdentifier { get; init; }
        public string? Owner { get; init; }

        public string? DomainName { get; init; }

        public string? Name { get; init; }
        public string? Description { get; init; }
        public string? Notes { get; init; }
        public ControlImplementation? Implementation { get; init; }
        public ControlTestingStatus? TestingStatus { get; init; }
        public List<string>? Scopes { get; init; }
        public string? GroupId { get; init; }
    }
}
