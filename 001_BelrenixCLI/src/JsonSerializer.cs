/*
 * Serializes and deserializes JSON with one shared set of options: camel-case property names,
 * nulls left out when writing, and enums, NodaTime instants and periods written as strings.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Belrenix.CLI; 

public static class JsonSerializer
{
    /// <summary>
    /// Converters are tried in order, so the EnumMember converter handles enums first:
    /// HpEnvironment.LocalDevFR is written as "localdevfr", not the camel-case "localDevFR".
    /// </summary>
    public static JsonSerializerOptions SerializationOptions = new JsonSerializerOptions
    {
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
        Converters = {
            new JsonStringEnumMemberConverter(),
            new JsonStringEnumConverter(JsonNamingPolicy.CamelCase),
            NodaTime.Serialization.SystemTextJson.NodaConverters.InstantConverter,
            NodaTime.Serialization.SystemTextJson.NodaConverters.NormalizingIsoPeriodConverter
        }
    };

    public static string Serialize<TValue>(TValue value)
    {
        // The name is written out in full because inside this namespace an unqualified
        // JsonSerializer refers to this class.
        return System.Text.Json.JsonSerializer.Serialize(value, SerializationOptions);
    }

    public static TValue? Deserialize<TValue>(string json)
    {
        return System.Text.Json.JsonSerializer.Deserialize<TValue>(json, SerializationOptions);
    }
    
    public static TValue? Deserialize<TValue>(Stream stream)
    {
        return System.Text.Json.JsonSerializer.Deserialize<TValue>(stream, SerializationOptions);
    }
}
