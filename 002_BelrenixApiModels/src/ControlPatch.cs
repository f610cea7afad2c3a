/*
 * Partial update for a control that can be filled by property name. Strings from loosely typed
 * input are converted for the freshness fields, and everything else goes to the reflective base
 * setter.
 */
using Belrenix.Common.Properties;
using NodaTime;
using System;

namespace Belrenix.Api.Models
{
    public class ControlPatch : BaseSettableObject, FreshnessPatch
    {
        public ControlPatch()
        {
            // Used for deserialization
        }

        public ControlPatch(string id)
        {
            this.Id = id;
        }

        public string? Id { get; init; }
        public string? Name { get; set; }
        public string? Description { get; set; }
        public string? Notes { get; set; }
        public string? Freshness { get; set; }
        public Instant? FreshAsOfDate { get; set; }
        public FreshnessPolicy? FreshnessPolicy { get; set; }
        public Period? FreshForDuration { get; set; }
        public bool? ClearFreshAsOfDate { get; set; }
        public bool? IsSystemTriggered { get; set; }

        public override void SetPropertyByName(string propertyName, object value)
        {
            // A string that converts to an Instant sets the date; a string that does not convert
            // falls through to the base setter as a raw string.
            if (string.Equals(propertyName, "FreshAsOfDate", StringComparison.OrdinalIgnoreCase) &&
                value is string StringValue)
            {
                var deserializedValue = Converters.InstantFromString(StringValue);

                if (deserializedValue.HasValue)
                {
                    this.FreshAsOfDate = deserializedValue;
                    return;
                }
            }

            // Accepts "true" or "false" in any case; other strings fall through to the base
            // setter.
            if (string.Equals(propertyName, "ClearFreshAsOfDate", StringComparison.OrdinalIgnoreCase) &&
                value is string BoolValue &&
                bool.TryParse(BoolValue, out bool parsedBool))
            {
                this.ClearFreshAsOfDate = parsedBool;
                return;
            }

            // Parsing ignores case and, as with any Enum.TryParse, also accepts numeric strings.
            if (string.Equals(propertyName, "FreshnessPolicy", StringComparison.OrdinalIgnoreCase) &&
                value is string FreshnessPolicyValue &&
                Enum.TryParse<FreshnessPolicy>(FreshnessPolicyValue, true, out FreshnessPolicy parseFreshness))
            {
                this.FreshnessPolicy = parseFreshness;
                return;
            }

            // A null result from the converter falls through to the base setter, as in the other
            // cases.
            if (string.Equals(propertyName, "FreshForDuration", StringComparison.OrdinalIgnoreCase) &&
                value is string FreshForDurationValue)
            {
                var deserializedValue = Converters.PeriodFromString(FreshForDurationValue);

                if(deserializedValue != null)
                {
                    this.FreshForDuration = deserializedValue;
                    return;
                }
            }

            // Non-string values, and names that no branch above handled, are set by reflection.
            base.SetPropertyByName(propertyName, value);
        }
    }
}
