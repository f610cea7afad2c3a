/*
 * Models an org's integration with an app through an external connection. Its settings are typed
 * as an IntegrationSettings subclass, and a helper reads JSON fields that the settings carry
 * beyond their declared properties.
 */
using Belrenix.Common.Json;

namespace Belrenix.Api.Models
{
    public class Integration<T> : OrgEntityBase where T : IntegrationSettings, new()
    {
        public string ObjectId { get; init; } = "";
        public ObjectType ObjectType { get; init; }
        public SchemaCategory? SchemaCategory { get; init; }
        public string AppId { get; init; } = "";
        public string ExternalConnectionId { get; init; } = "";
        /// <summary>
        /// The new() constraint lets Settings start as a fresh T instead of null.
        /// </summary>
        public T Settings { get; init; } = new T();
    }

    public class IntegrationSettings
    {
        public virtual string Class { get; init; } = "IntegrationSettings";
        public bool IsEnabled { get; init; } = false;
        public string? TraceId { get; set; }
        public string? RelatedSettingsId { get; init; }


        /// <summary>
        /// On read, System.Text.Json puts JSON properties that match no declared member here, and
        /// on write it emits them again, so unknown fields survive a round trip.
        /// </summary>
        [System.Text.Json.Serialization.JsonExtensionData]
        public Dictionary<string, System.Text.Json.JsonElement>? ExtensionData { get; set; }
    }

    public static class ExtensionDataExtensions
    {
        /// <summary>
        /// Returns default for a null dictionary or a missing key. Otherwise it turns the stored
        /// element back into raw JSON text and deserializes that text as T, so a key holding 5,
        /// read as int, gives 5.
        /// </summary>
        public static T? GetValue<T>(this Dictionary<string, System.Text.Json.JsonElement>? extensionData, string key)
        {
            if (extensionData == null)
            {
                return default(T);
            }

            if (extensionData.TryGetValue(key, out var rawValue))
            {
                var rawText = rawValue.GetRawText();
                return BelrenixJsonSerializer.Deserialize<T>(rawText);
            }

            return default(T);
        }
    }
}
