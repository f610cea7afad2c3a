/*
 * Reference to a stored file with its size, name and content type; BlobFileName serializes as
 * "blobfilename".
 */
using System.Text.Json.Serialization;
using NodaTime;

namespace Belrenix.Api.Models
{
    public class BlobRef : OrgEntityBase
    {
        public long Size { get; init; }
        public string Filename { get; init; } = "";
        public string ContentType { get; init; } = "";
        [JsonPropertyName("blobfilename")]
        public string BlobFileName { get; init; } = "";
    }
}
