/*
 * Request carrying an object type and the field updates to calculate for; both may be null.
 */
using System.Collections.Generic;

namespace Belrenix.Api.Models
{
    public class CalculateForFieldUpdatesPost
    {
        public ObjectType? ObjectType { get; set; }
        public List<FieldUpdateEntry>? FieldUpdates { get; set; }
    }
}
