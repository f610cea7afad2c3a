/*
 * Reads and writes enums as JSON strings, and also as dictionary keys. CanConvert turns down
 * nullable types and enums marked with JsonNumericEnumAttribute, so those never reach this
 * factory. For every other enum, CreateConverter takes the base converter and wraps it in
 * DictionaryKeyWrapper. The wrapper passes value reads and writes straight to that converter. For
 * property names, it calls JsonSerializer again with the same options, which turns a key into a
 * quoted value and back.
 */
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Belrenix.Common.Json;

public class CustomJsonStringEnumMemberConverter : JsonStringEnumMemberConverter
{
    public CustomJsonStringEnumMemberConverter(JsonNamingPolicy namingPolicy) : base(namingPolicy, true)
    {}

    public override JsonConverter CreateConverter(Type typeToConvert, JsonSerializerOptions options)
    {
        var innerConverter = base.CreateConverter(typeToConvert, options);
        // Builds DictionaryKeyWrapper<T> for the requested enum type and passes the base converter
        // to the wrapper's only constructor.
        return (JsonConverter)Activator.CreateInstance(
            typeof(DictionaryKeyWrapper<>).MakeGenericType(typeToConvert),
            innerConverter)!;
    }

    public override bool CanConvert(Type typeToConvert)
    {
        // A Nullable<T> is refused here, so the wrapper's struct, Enum constraint only ever meets
        // a plain enum type.
        if (Nullable.GetUnderlyingType(typeToConvert) != null)
        {
            return false;
        }

        if (typeToConvert.IsEnum && typeToConvert.GetCustomAttribute<JsonNumericEnumAttribute>() != null)
        {
            return false;
        }

        return base.CanConvert(typeToConvert);
    }

    /// <summary>
    ///  Wrapper to give us access to enums as dictionary keys.
    /// </summary>
    private class DictionaryKeyWrapper<TEnum> : JsonConverter<TEnum>
        where TEnum : struct, Enum
    {
        private readonly JsonConverter<TEnum> _innerConverter;

        public DictionaryKeyWrapper(JsonConverter<TEnum> innerConverter)
        {
            _innerConverter = innerConverter;
        }
        public override TEnum Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            // if this isn't here, you'll get thrown for attempting to use this to
            // handle normal enum conversion - rather than just dictionary keys
            return _innerConverter.Read(ref reader, typeToConvert, options);
        }

        public override void Write(Utf8JsonWriter writer, TEnum value, JsonSerializerOptions options)
        {
            // if this isn't here, you'll get thrown for attempting to use this to
            // handle normal enum conversion - rather than just dictionary keys
            _innerConverter.Write(writer, value, options);
        }

        public override TEnum ReadAsPropertyName(
            ref Utf8JsonReader reader,
            Type typeToConvert,
            JsonSerializerOptions options)
        {
            var enumString = reader.GetString()!;

            // The key is wrapped in quotes and read as a JSON string value with the same options,
            // so the base converter maps it. For example, the key active becomes "\"active\"" and
            // then the matching enum member.
            return JsonSerializer.Deserialize<TEnum>("\"" + enumString + "\"", options);
        }

        public override void WriteAsPropertyName(
            Utf8JsonWriter writer,
            TEnum value,
            JsonSerializerOptions options)
        {
            // Serializing gives the quoted form, for example "\"active\"", and trimming the quotes
            // leaves active as the property name.
            var enumString = JsonSerializer.Serialize(value, options).Trim('"');
            writer.WritePropertyName(enumString);
        }
    }
}
