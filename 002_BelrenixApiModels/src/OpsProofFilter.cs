/*
 * Criteria for listing proofs; every member starts as null, and the two attributes fix their JSON
 * keys whatever naming policy the serializer uses.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

#nullable enable

namespace Belrenix.Api.Models
{
    public class OpsProofFilter
    {
        [JsonPropertyName("hasAISummary")]
        public bool? HasAISummary { get; init; } = null;
        public ISet<string>? FileExtensions { get; init; } = null;
        [JsonPropertyName("contentTypes")]
        public ISet<string>? ContentTypes { get; init; } = null;
        public long? MaxFileSize { get; init; } = null;
        public ISet<string>? ProofIds { get; init; } = null;
    }
}
