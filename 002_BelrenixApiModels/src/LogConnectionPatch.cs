/*
 * Carries a partial update to a log connection. Every field is nullable, the queue is given as
 * QueueId, and the error count appears only as a boolean flag.
 */
using System.Diagnostics.CodeAnalysis;
using NodaTime;

namespace Belrenix.Api.Models
{
    public class LogConnectionPatch
    {
        public string? Name { get; init; }
        public ConnectionStatus? ConnectionStatus { get; init; }
        public string? Url { get; init; }
        public string? AccessToken { get; init; }
        public string? QueueId { get; init; }
        public Instant? LastDelivery { get; init; }
        public bool? AppendErrorCount { get; init; }
    }
}
