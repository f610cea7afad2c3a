/*
 * Static JSON entry points that fall back to a process-wide choice of options. If a call passes
 * options, those are used. Otherwise the options of the most recently constructed instance are
 * used, or DefaultApiSerializationOptions if no instance has been built yet. So constructing
 * BelrenixJsonSerializerWithNoEnumConversion switches every later default call to
 * NoEnumSerializationOptions. All three option sets use camel-case names, leave out null
 * properties, and convert NodaTime Instant and Period values. The default set writes enums as
 * strings except those marked JsonNumericEnum; the full-enum set writes every enum as a string.
 */
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using NodaTime.Serialization.SystemTextJson;
using Serilog;

namespace Belrenix.Common.Json;

public class BelrenixJsonSerializer
{
    /// <summary>
    /// With no enum converter, System.Text.Json writes enums as their numeric values.
    /// </summary>
    public static readonly JsonSerializerOptions NoEnumSerializationOptions = new JsonSerializerOptions
    {
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
        Converters =
        {
            NodaConverters.InstantConverter,
            NodaConverters.NormalizingIsoPeriodConverter,
        }
    };

    public static readonly JsonSerializerOptions DefaultApiSerializationOptions = new JsonSerializerOptions
    {
        // To preserve backward-compatibility, we default to camelCase property naming policy.
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
        Converters =
        {
            new CustomJsonStringEnumMemberConverter(JsonNamingPolicy.CamelCase),
            NodaConverters.InstantConverter,
            NodaConverters.NormalizingIsoPeriodConverter,
        },
    };

    /// <summary>
    /// Writes every enum as a string, those marked JsonNumericEnum included.
    /// </summary>
    public static readonly JsonSerializerOptions FullEnumSerializationOptions = new JsonSerializerOptions
    {
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
        Converters =
        {
            new JsonStringEnumMemberConverter(JsonNamingPolicy.CamelCase, true),
            NodaConverters.InstantConverter,
            NodaConverters.NormalizingIsoPeriodConverter,
        },
    };

    /// <summary>
    /// There is one slot for the whole process, and every constructor overwrites it, so the last
    /// instance built decides the options.
    /// </summary>
    private static BelrenixJsonSerializer? s_instance;

    protected JsonSerializerOptions _instanceOptions;
    protected ILogger _logger;

    public BelrenixJsonSerializer()
    {
        // This allows us to choose which instance to use based on whichever is created last
        s_instance = this;

        // Setting this after s_instance is fine, because the static methods read the field through
        // s_instance only when a call is made.
        _instanceOptions = DefaultApiSerializationOptions;
        _logger = Log.ForContext<BelrenixJsonSerializer>();
    }

    public static string Serialize<TValue>(TValue value, JsonSerializerOptions? options = default)
    {
        return JsonSerializer.Serialize(value, DefaultSerializationOptions(options));
    }

    public static byte[] SerializeToUtf8Bytes<TValue>(TValue value, JsonSerializerOptions? options = default)
    {
        return JsonSerializer.SerializeToUtf8Bytes(value, DefaultSerializationOptions(options));
    }

    public static JsonElement SerializeToElement<TValue>(TValue value, JsonSerializerOptions? options = default)
    {
        return JsonSerializer.SerializeToElement(value, DefaultSerializationOptions(options));
    }

    public static TValue? Deserialize<TValue>(string json, JsonSerializerOptions? options = default)
    {
        return JsonSerializer.Deserialize<TValue?>(json, DefaultSerializationOptions(options));
    }

    public static object? Deserialize(string json, Type returnType, JsonSerializerOptions? options = default)
    {
        return JsonSerializer.Deserialize(json, returnType, DefaultSerializationOptions(options));
    }

    public static TValue? DeserializeFromUtf8Bytes<TValue>(byte[] bytes, JsonSerializerOptions? options = default)
    {
        return JsonSerializer.Deserialize<TValue?>(bytes, DefaultSerializationOptions(options));
    }

    /// <summary>
    /// The value must serialize to a JSON object for JsonObject.Create, and the null-conditional
    /// passes a null result through as null.
    /// </summary>
    public static string? ToJsonString<TValue>(TValue value, JsonSerializerOptions? options = default)
    {
        return JsonObject.Create(SerializeToElement<TValue>(value, options))?.ToJsonString();
    }

    /// <summary>
    /// Explicit options skip the instance lookup completely, even when an instance exists.
    /// </summary>
    private static JsonSerializerOptions DefaultSerializationOptions(JsonSerializerOptions? options)
    {
        if (options is not null)
        {
            return options;
        }

        return SerializationOptions();
    }

    private static JsonSerializerOptions SerializationOptions()
    {
        if(s_instance is not null)
        {
            return s_instance._instanceOptions;
        }

        return DefaultApiSerializationOptions;
    }
}

public class BelrenixJsonSerializerWithNoEnumConversion : BelrenixJsonSerializer
{
    public BelrenixJsonSerializerWithNoEnumConversion()
    {
        // This runs after the base constructor has registered the instance, so the static calls
        // see these options from then on.
        _instanceOptions = NoEnumSerializationOptions;
        _logger = Log.ForContext<BelrenixJsonSerializerWithNoEnumConversion>();
    }
}
