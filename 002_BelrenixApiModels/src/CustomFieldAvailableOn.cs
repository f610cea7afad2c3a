/*
 * One availability record that ties a field, by FieldId, to an object type or object id under a
 * scope, as read by CustomField.IsAvailableOn.
 */
namespace Belrenix.Api.Models
{
    public class CustomFieldAvailableOn
    {
        public string FieldId { get; init; }

        public ObjectType ObjectType { get; init; }

        public string ObjectId { get; init; }

        public AvailabilityScope Scope { get; init; }

        public CustomFieldAvailableOn()
        {
            FieldId = "";
        }
    }
}
