/*
 * Converts PropertyBag to and from JSON objects with System.Text.Json. Read walks the token stream
 * property by property; ExtractValue maps each JSON value to a CLR value and calls Read again for
 * nested objects, so nested JSON objects become nested bags. Write emits the backing dictionary,
 * giving dates and instants fixed string formats and routing nested dictionaries back through this
 * converter.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Belrenix.Common.Properties
{
    public class PropertyBagJsonConverter : JsonConverter<PropertyBag>
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(PropertyBag);
        }

        public override PropertyBag Read(
            ref Utf8JsonReader reader,
            Type typeToConvert,
            JsonSerializerOptions options)
        {
            // Only objects are accepted: a top-level array, string or number throws JsonException.
            // PropertyBag relies on this to treat non-object text as a plain string.
            if (reader.TokenType != JsonTokenType.StartObject)
            {
                throw new JsonException($"JsonTokenType was of type {reader.TokenType}, only objects are supported");
            }

            var dictionary = new Dictionary<string, object?>();
            // The loop ends on this object's own EndObject. A nested Read consumes its EndObject,
            // so the outer loop resumes at the next property name.
            while (reader.Read())
            {
                if (reader.TokenType == JsonTokenType.EndObject)
                {
                    break;
                }

                if (reader.TokenType != JsonTokenType.PropertyName)
                {
                    throw new JsonException("JsonTokenType was not PropertyName");
                }

                var propertyName = reader.GetString();
                if (string.IsNullOrWhiteSpace(propertyName))
                {
                    throw new JsonException("Failed to get property name");
                }

                // This advances from the property name to its value token before extraction.
                reader.Read();
                var value = ExtractValue(ref reader, options);

                // A property name repeated within the same object makes Add throw
                // ArgumentException.
                dictionary.Add(propertyName, value);
            }

            // Null-valued properties are dropped here, so {"a": null} reads as an empty bag. The
            // resulting dictionary ignores case, like the one new PropertyBag() holds.
            return PropertyBag.FromOptionalObjectDictionary(dictionary);
        }

        public override void Write(Utf8JsonWriter writer, PropertyBag value, JsonSerializerOptions options)
        {
            writer.WriteStartObject();
            foreach (var pair in value.RawDictionary)
            {
                writer.WritePropertyName(pair.Key);
                switch (pair.Value)
                {
                    case DateTime dateTimeValue:
                        // "o" is the round-trip format, so a DateTime produced by Read is written
                        // back in a form Read parses again as a DateTime.
                        writer.WriteStringValue(dateTimeValue.ToString("o"));
                        break;
                    case NodaTime.Instant instantValue:
                        // Instants are written as ISO-8601 UTC text ending in Z.
                        writer.WriteStringValue(NodaTime.Text.InstantPattern.General.Format(instantValue));
                        break;
                    case Dictionary<string, object?> subDictionary:
                        // Cast the dictionary back to PropertyBag before serializing it
                        var subPropertyBag = new PropertyBag(subDictionary);
                        // Wrapping the dictionary routes it through this converter, so its nested
                        // values get the same date handling.
                        JsonSerializer.Serialize(writer, subPropertyBag, options);
                        break;
                    default:
                        JsonSerializer.Serialize(writer, pair.Value, options);
                        break;
                }
            }

            writer.WriteEndObject();
        }

        private object? ExtractValue(ref Utf8JsonReader reader, JsonSerializerOptions options)
        {
            switch (reader.TokenType)
            {
                case JsonTokenType.String:
                    // Strings the reader accepts as ISO-8601 dates become UTC DateTime values.
                    // Text without an offset is treated as local time by ToUniversalTime. Any
                    // other string stays a string.
                    return reader.TryGetDateTime(out var dateTimeValue)
                        ? dateTimeValue.Kind == DateTimeKind.Utc ? dateTimeValue : dateTimeValue.ToUniversalTime()
                        : reader.GetString();

                case JsonTokenType.False:
                    return false;

                case JsonTokenType.True:
                    return true;

                case JsonTokenType.Null:
                    return null;

                case JsonTokenType.Number:
                    // Integers that fit in 64 bits become long and anything else becomes double,
                    // so 3 gives 3L and 3.5 gives 3.5.
                    return reader.TryGetInt64(out var longValue)
                        ? (object)longValue
                        : reader.GetDouble();

                case JsonTokenType.StartObject:
                    // Read ignores its type argument, so passing null here has no effect.
                    return Read(ref reader, null!, options);

                case JsonTokenType.StartArray:
                    var list = new List<object>();
                    // Arrays become List<object>, with nested arrays and objects handled
                    // recursively and JSON nulls kept as null entries.
                    while (reader.Read() && reader.TokenType != JsonTokenType.EndArray)
                    {
                        list.Add(ExtractValue(ref reader, options)!);
                    }

                    return list;

                default:
                    throw new JsonException($"'{reader.TokenType}' is not supported");

            }
        }
    }
}
