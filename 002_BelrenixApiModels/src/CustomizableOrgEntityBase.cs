/*
 * Base for organization entities that carry custom field values; ApplyLookups passes the lookups
 * on to each value so that user ids become user records.
 */
using System.Text.Json.Serialization;

namespace Belrenix.Api.Models
{
    public class CustomizableOrgEntityBase : OrgEntityBase, ILookupTarget
    {
        public List<CustomFieldObjectValue> CustomFields { get; init; } = new List<CustomFieldObjectValue>();

        public virtual void ApplyLookups(Lookups lookups) {
            CustomFields?.ForEach(cf => cf.ApplyLookups(lookups));
        }
    }
}
