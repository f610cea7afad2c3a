/*
 * Holds the value one object has for a custom field, with a member for each field type.
 * ApplyLookups swaps the stored user id for a full user record.
 */
using NodaTime;
using System.Text.Json.Serialization;

namespace Belrenix.Api.Models
{
    public class CustomFieldObjectValue: ILookupTarget
    {

        public string FieldID { get; init; } = "";

        public string FieldName { get; init; } = "";

        public CustomFieldType? FieldType { get; init; }

        public string TextValue { get; init; } = "";

        public string UserValue { get; init; } = "";

        public string Selection { get; init; } = "";

        public List<string> Selections { get; init; } = new List<string>();

        public NumberFormat? NumberFormat { get; init; }

        public double? NumberValue { get; init; }

        public Instant? DateValue { get; init; }

        /// <summary>
        /// A custom .NET numeric format that always writes at least one integer digit and only the
        /// fraction digits needed, so 2.50 prints as "2.5" and 3.0 as "3".
        /// </summary>
        public static string NumberFormatStr { get; } = "0.#############################";

        [JsonIgnore]
        public User UserValueFromLookup { get; set; } = new User();

        public void ApplyLookups(Lookups lookups)
        {
            // Both checks must pass; otherwise the empty default User stays in place.
            if (!string.IsNullOrEmpty(UserValue) && lookups.User.ContainsKey(UserValue)) {
                UserValueFromLookup = lookups.User[UserValue];
            }
        }
    }
}
