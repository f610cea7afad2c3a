/*
 * Base for objects whose freshness has lapsed, holding their ids, type, users and freshness
 * instants; subclasses must supply the user key.
 */
using System.Text.Json.Serialization;
using NodaTime;

namespace Belrenix.Api.Models
{
    [JsonConverter(typeof(ModelConverters.ExpiredFreshnessObjectConverter))]
    public class ExpiredFreshnessObject
    {
        public string Id { get; init; } = "";

        public ObjectType ObjectType { get; init; }

        public string UpdatedBy { get; init; } = "";

        public string CreatedBy { get; init; } = "";

        public Instant? Expiration { get; init; }

        public Instant? FreshAsOfDate { get; init; }

        /// <summary>
        /// Compares against the current UTC time. A null Expiration makes the lifted &lt; false, so
        /// the object then never expires; with Expiration set, the result is whether it lies
        /// before now.
        /// </summary>
        public bool FreshnessIsExpired()
        {
            Instant now = Instant.FromDateTimeUtc(DateTime.Now.ToUniversalTime());

            // Freshness does not expire if an evidence's "Valid until" field is set to blank
            // or "Freshness window" is not enabled in Settings > Evidence

            return this.Expiration < now;
        }

        /// <summary>
        /// The base always throws, so only subclass instances can answer.
        /// </summary>
        public virtual string GetUserKey(string? userKeyOverride)
        {
            throw new NotImplementedException("GetUserKey must be overridden in subclasses.");
        }
    }
}
