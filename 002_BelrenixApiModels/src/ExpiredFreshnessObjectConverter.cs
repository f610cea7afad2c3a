/*
 * Reads an expired-freshness object as the subclass its objectType names, ExpiredControl,
 * ExpiredLabel or ExpiredVendor, since only a subclass can answer GetUserKey; any other type is a
 * JsonException. Writing emits the runtime subclass with all its members.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Belrenix.Api.Models.ModelConverters
{
    public class ExpiredFreshnessObjectConverter : JsonConverter<ExpiredFreshnessObject>
    {
        public override ExpiredFreshnessObject? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            using var document = JsonDocument.ParseValue(ref reader);
            var objectType = document.RootElement.EnumerateObject()
                .Where(property => property.Name.Equals(nameof(ExpiredFreshnessObject.ObjectType), StringComparison.OrdinalIgnoreCase))
                .Select(property => property.Value.Deserialize<ObjectType?>(options))
                .FirstOrDefault();

            return objectType switch
            {
                ObjectType.Control => document.RootElement.Deserialize<ExpiredControl>(options),
                ObjectType.Label => document.RootElement.Deserialize<ExpiredLabel>(options),
                ObjectType.Vendor => document.RootElement.Deserialize<ExpiredVendor>(options),
                _ => throw new JsonException($"No expired freshness object of type {objectType}")
            };
        }

        public override void Write(Utf8JsonWriter writer, ExpiredFreshnessObject value, JsonSerializerOptions options)
        {
            if (value.GetType() == typeof(ExpiredFreshnessObject))
                throw new JsonException("Only subclasses of ExpiredFreshnessObject can be written");

            JsonSerializer.Serialize(writer, value, value.GetType(), options);
        }
    }
}
