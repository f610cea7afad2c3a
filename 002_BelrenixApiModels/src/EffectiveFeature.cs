/*
 * Combines a feature's defaults with an organization's override into the value that applies, and
 * tells whether a named feature is switched on in a list of such results.
 */
namespace Belrenix.Api.Models
{
    public class EffectiveFeature: EntityBase
    {
        public string Name { get; init; } = "";

        public string Type { get; init; } = "";

        public bool? EffectiveBooleanValue { get; init; }

        public int? EffectiveIntegerValue { get; init; }

        public FeatureSource Source { get; init; }

        /// <summary>
        /// Each value takes the override when that is non-null and the default otherwise, and
        /// Source is Override when either override value is set. Example: a default of true with
        /// OrgBooleanValue false gives false from Override, since false is not null. A null
        /// orgOverride copies the defaults with Source Default.
        /// </summary>
        public static EffectiveFeature ApplyOverride(Feature feature, OrgFeature? orgOverride)
        {
            var effectiveFeature = new EffectiveFeature
            {
                Id = feature.Id,
                CreatedBy = feature.CreatedBy,
                UpdatedBy = feature.UpdatedBy,
                CreatedOn = feature.CreatedOn,
                UpdatedOn = feature.UpdatedOn,
                Status = feature.Status,
                Name = feature.Name,
                Type = feature.Type,
                EffectiveBooleanValue = orgOverride?.OrgBooleanValue ?? feature.DefaultBooleanValue,
                EffectiveIntegerValue = orgOverride?.OrgIntegerValue ?? feature.DefaultIntegerValue,
                Source = orgOverride?.OrgBooleanValue == null && orgOverride?.OrgIntegerValue == null
                    ? FeatureSource.Default
                    : FeatureSource.Override
            };

            return effectiveFeature;
        }

        public static bool IsFeatureEnabled(List<EffectiveFeature> features, string name)
        {
            // The name match is ordinal and case-sensitive, and a null boolean counts as off. Any
            // enabled entry with the name is enough, and an empty list gives false.
            var featureIndex = features.FindIndex(feature => string.Equals(feature.Name, name)
                && feature.EffectiveBooleanValue.GetValueOrDefault());

            return featureIndex >= 0;
        }
    }
}
