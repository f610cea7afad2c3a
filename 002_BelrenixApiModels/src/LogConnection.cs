/*
 * Models an org's log connection: name, log type, status, endpoint and access token, storage
 * queue, last delivery time, error count and queue length.
 */
using System.Text.Json.Serialization;
using NodaTime;

namespace Belrenix.Api.Models
{
    public class LogConnection : OrgEntityBase
    {
        public string name { get; set; } = "";
        public string logType { get; set; } = "";
        public ConnectionStatus connectionStatus { get; set; }
        /// <summary>
        /// A DateTime here, while LogConnectionPatch carries the last delivery time as a NodaTime
        /// Instant.
        /// </summary>
        public DateTime lastDelivery { get; set; }
        public string jsonFormatType { get; set; } = "";
        public string url { get; set; } = "";
        public string accessToken { get; set; } = "";
        public string storageQueueName { get; set; } = "";
        public int errorCount { get; set; }
        public int queueLength { get; set; }
    }
}
