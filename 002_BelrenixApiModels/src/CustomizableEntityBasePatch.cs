/*
 * Request shapes for setting custom field values: each field patch names a FieldId and fills the
 * member for that field's type, and every member is nullable, so any of them may be left out.
 */
using NodaTime;

namespace Belrenix.Api.Models
{
    public class CustomizableEntityBasePatch: BaseSettableObject
    {
        public List<CustomizableEntityBaseFieldPatch>? CustomFields { get; init; }
    }

    public class CustomizableEntityBaseFieldPatch
    {
        public string? FieldId { get; init; }

        public string? TextValue { get; init; }

        public double? NumberValue { get; init; }

        public Instant? DateValue { get; init; }

        public string? UserValue { get; init; }

        public List<string>? Selections { get; init; }
    }
}
