/*
 * Extends CustomAppDefinition with auth type, category, capability text and schema categories;
 * Class always returns the fixed name "CustomHypersyncDefinition".
 */
namespace Belrenix.Api.Models
{
    public class CustomHypersyncDefinition : CustomAppDefinition
    {
        public string AuthType { get; init; } = "";

        public string Category { get; init; } = "";

        public string DescriptionCapabilities { get; init; } = "";

        public override string Class => "CustomHypersyncDefinition";

        public List<SchemaCategory> SchemaCategories { get; init; } = new List<SchemaCategory>();
    }
}
