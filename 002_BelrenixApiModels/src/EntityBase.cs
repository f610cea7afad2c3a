/*
 * Common identity and audit fields for stored entities: the id, creator and updater with their
 * instants, the status, and the permission names attached to the entity.
 */
using NodaTime;

namespace Belrenix.Api.Models
{
    public class EntityBase
    {
        public string Id { get; init; } = "";

        public string CreatedBy { get; init; } = "";

        public Instant CreatedOn { get; init; }

        public string UpdatedBy { get; init; } = "";

        public Instant UpdatedOn { get; init; }

        public ObjectStatus Status { get; init; }

        public List<string> Permissions { get; init; } = new List<string>();
    }
}
