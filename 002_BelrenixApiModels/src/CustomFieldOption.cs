/*
 * One selectable option of a custom field; CustomField keys its option index by TextValue and
 * checks IsDefault when deciding defaults.
 */
namespace Belrenix.Api.Models
{
    public class CustomFieldOption
    {
        public string Id { get; init; } = "";

        public string TextValue { get; init; } = "";

        public bool IsDefault { get; init; }

        public CustomFieldOption()
        {
        }
    }
}
