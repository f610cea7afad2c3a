/*
 * Links between proofs and other records, a filter for finding such links, and a patch for a
 * proof's provider, name and AI summary fields. A link ties one proof, at a given version, to one
 * record that is named by ObjectId together with its ObjectType.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using NodaTime;

#nullable enable
namespace Belrenix.Api.Models
{
    public class ProofLink : OrgEntityBase
    {
        public string ProofId { get; init; } = "";

        public string ObjectId { get; init; } = "";

        public ObjectType ObjectType { get; init; }

        public int Version { get; init; }

        public ProofLinkState State { get; init; }
    }

    public class ProofLinkFilter
    {
        public List<string>? ProofIds { get; init; } = null;

        public string? Source { get; init; } = null;
        public string? SourceId { get; init; } = null;
        public string? SourceIntegrationId { get; init; } = null;

        public List<string>? SourceFileIds { get; init; } = null;

        public int? Limit { get; init; } = null;

        /// <summary>
        /// Every parameter is optional, and sourceIntegrationId comes last, so positional callers
        /// that stop at limit leave it null. Named arguments avoid mixing up the three string
        /// filters.
        /// </summary>
        public ProofLinkFilter(List<string>? proofIds = null, string? source = null, string? sourceId = null, List<string>? sourceFileIds = null, int? limit = null, string? sourceIntegrationId = null)
        {
            ProofIds = proofIds;
            Source = source;
            SourceId = sourceId;
            SourceFileIds = sourceFileIds;
            Limit = limit;
            SourceIntegrationId = sourceIntegrationId;
        }
    }
    
    
    public class ProofPatch
    {
        public string? ProviderFileId { get; init; }
        public string? ProvidedBy { get; init; }
        public string? NameOverride { get; init; }
        public string? SourceId { get; init; }
        
        // AI-generated summary of the document content.
        [JsonPropertyName("aiSummary")]
        public string? AISummary { get; init; }


        // The ID of the AI prompt set that generated the AI summary.
        [JsonPropertyName("aiPromptId")]
        public string? AIPromptId { get; init; }

        /// <summary>
        /// When a public parameterless constructor exists, System.Text.Json uses it to deserialize
        /// and sets the properties afterwards.
        /// </summary>
        public ProofPatch() { }
        /// <summary>
        /// Sets only the four listed fields; the AI summary fields stay null unless an object
        /// initializer sets them.
        /// </summary>
        public ProofPatch(string? providerFileId, string? providedBy, string? nameOverride, string? sourceId)
        {
            ProviderFileId = providerFileId;
            ProvidedBy = providedBy;
            NameOverride = nameOverride;
            SourceId = sourceId;
        }
        
    }
}
