/*
 * Describes one custom field: its type, whether it is required, a default of the matching kind or
 * a list of options, and where the field may appear. HasDefault picks the default member that fits
 * Type, and CsvColumnIsRequired builds on it. OptionByTextValue indexes Options by their text on
 * first use and keeps that index. IsAvailableOn checks the availability records against an object
 * and its parent.
 */
using System.Text.Json.Serialization;

namespace Belrenix.Api.Models
{
    public class CustomField
    {
        public string Id { get; init; } = "";

        public string Name { get; init; } = "";

        public CustomFieldType? Type { get; init; }

        public bool IsRequired { get; init; }

        public string? DefaultTextValue { get; init; }

        public string? DefaultDateValue { get; init; }

        public double? DefaultNumberValue { get; init; }

        public List<CustomFieldOption> Options { get; init; } = new List<CustomFieldOption>();

        public NumberFormat? NumberFormat { get; init; }

        public IEnumerable<CustomFieldAvailableOn>? AvailableOnEx { get; init; }

        /// <summary>
        /// Cache behind OptionByTextValue. It stays null until the first read and is then reused,
        /// so options added to Options later are not in it.
        /// </summary>
        public IReadOnlyDictionary<string, CustomFieldOption>? _optionByTextValue;

        [JsonIgnore]
        public bool HasDefault
        {
            get
            {
                // A null Type reaches the discard arm and throws ArgumentOutOfRangeException. User
                // fields never count as having a default, so CsvColumnIsRequired throws whenever
                // this does.
                return Type switch
                {
                    CustomFieldType.Text => DefaultTextValue != null,
                    CustomFieldType.Number => DefaultNumberValue != null,
                    CustomFieldType.Date => DefaultDateValue != null,
                    CustomFieldType.User => false,
                    CustomFieldType.TextSingleSelect => DefaultOptionExists,
                    CustomFieldType.TextMultiSelect => DefaultOptionExists,
                    _ => throw new ArgumentOutOfRangeException()
                };
            }
        }

        [JsonIgnore]
        public bool CsvColumnIsRequired
        {
            get { return IsRequired && !HasDefault; }
        }

        [JsonIgnore]
        public IReadOnlyDictionary<string, CustomFieldOption> OptionByTextValue
        {
            get
            {
                // ToDictionary throws ArgumentException if two options share a TextValue. Keys
                // compare ordinally, so "High" and "high" are separate entries.
                _optionByTextValue ??= Options.ToDictionary(option => option.TextValue, option => option);
                return _optionByTextValue;
            }
        }

        private bool DefaultOptionExists
        {
            get { return Options.Any(option => option.IsDefault); }
        }

        public bool IsAvailableOn(ObjectType objectType, string objectId, string parentObjectId)
        {
            // && binds tighter than ||, so each scope is matched on its own: Organization by
            // object type alone, Direct by the object's id, and Indirect by the parent's id. A
            // null AvailableOnEx gives false.
            return AvailableOnEx != null
                && AvailableOnEx.Any(availableOn =>
                    availableOn.Scope == AvailabilityScope.Organization && availableOn.ObjectType == objectType
                    || availableOn.Scope == AvailabilityScope.Direct && availableOn.ObjectId == objectId
                    || availableOn.Scope == AvailabilityScope.Indirect && availableOn.ObjectId == parentObjectId
                );
        }
    }
}
