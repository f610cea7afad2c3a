/*
 * Proof models: the shared base carries the file reference, version, link state, source and sync
 * details, schema and AI summary fields, and Proof adds an optional baseline version.
 */
using System;
using System.Text.Json.Serialization;
using NodaTime;


#nullable enable

namespace Belrenix.Api.Models
{
    public class ProofEntityBase : BlobRef
    {
        public string? ProofId { get; init; }
        public int Version { get; init; }
        public ProofLinkState? State { get; init; }
        public string? Source { get; init; }
        public string? SourceId { get; init; }
        public string? SourceFileId { get; init; }
        public string? ProviderFileId { get; init; }

        /// <summary>
        /// The sync times are NodaTime instants, points on the global timeline with no time zone
        /// attached.
        /// </summary>
        public Instant? SourceModifiedOn { get; init; }
        public Instant? SyncAttemptedOn { get; init; }
        public Instant? SyncSucceededOn { get; init; }
        public string? SyncResult { get; init; }

        public FileSchema? Schema { get; init; }

        // AI-generated summary of the document content.
        [JsonPropertyName("aiSummary")]
        public string? AISummary { get; init; }


        // The ID of the AI prompt set that generated the AI summary.
        [JsonPropertyName("aiPromptId")]
        public string? AIPromptId { get; init; }

    }

    public class Proof : ProofEntityBase
    {
        public int? baselineVersion { get; init; }
    }
}
