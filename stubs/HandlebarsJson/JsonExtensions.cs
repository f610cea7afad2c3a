/*
 * Stand-in for the package Handlebars.Net.Extension.Json, which is not served here. UseJson lets
 * templates bind into System.Text.Json values: a JsonElement or JsonDocument context resolves
 * properties, nested paths and array indexes, #each walks its arrays and objects through
 * Handlebars' own list and dictionary iterators, and scalars reach templates and helpers as plain
 * strings, numbers and booleans.
 */
using System.Collections;
using System.Text.Json;
using HandlebarsDotNet.Compiler;
using HandlebarsDotNet.IO;
using HandlebarsDotNet.Iterators;
using HandlebarsDotNet.MemberAccessors;
using HandlebarsDotNet.ObjectDescriptors;
using HandlebarsDotNet.PathStructure;

namespace HandlebarsDotNet.Extension.Json;

public static class JsonExtensions
{
    public static HandlebarsConfiguration UseJson(this HandlebarsConfiguration configuration)
    {
        configuration.ObjectDescriptorProviders.Add(new JsonObjectDescriptorProvider());
        configuration.FormatterProviders.Add(new JsonFormatter());
        return configuration;
    }

    /// <summary>
    /// Objects stay JsonElement so paths can go on into them, and arrays become lists of their
    /// values, so Handlebars treats them as lists (an empty one is falsy); every other value
    /// becomes its CLR counterpart, integers as long and other numbers as double.
    /// </summary>
    internal static object? ToValue(JsonElement element) => element.ValueKind switch
    {
        JsonValueKind.String => element.GetString(),
        JsonValueKind.Number => element.TryGetInt64(out var longValue) ? (object)longValue : element.GetDouble(),
        JsonValueKind.True => true,
        JsonValueKind.False => false,
        JsonValueKind.Array => element.EnumerateArray().Select(ToValue).ToList(),
        JsonValueKind.Object => element,
        _ => null
    };

    internal static JsonElement ToElement(object instance) =>
        instance is JsonDocument document ? document.RootElement : (JsonElement)instance;
}

internal class JsonObjectDescriptorProvider : IObjectDescriptorProvider, IMemberAccessor, IIterator
{
    public bool TryGetDescriptor(Type type, out ObjectDescriptor value)
    {
        if (type != typeof(JsonElement) && type != typeof(JsonDocument))
        {
            value = ObjectDescriptor.Empty;
            return false;
        }

        value = new ObjectDescriptor(type, this, GetProperties, _ => this);
        return true;
    }

    private static IEnumerable GetProperties(ObjectDescriptor descriptor, object instance)
    {
        var element = JsonExtensions.ToElement(instance);
        return element.ValueKind == JsonValueKind.Object
            ? element.EnumerateObject().Select(property => property.Name).ToArray()
            : Array.Empty<string>();
    }

    public bool TryGetValue(object instance, ChainSegment memberName, out object? value)
    {
        var element = JsonExtensions.ToElement(instance);
        var name = memberName.TrimmedValue;
        value = null;
        if (element.ValueKind == JsonValueKind.Object && element.TryGetProperty(name, out var property))
        {
            value = JsonExtensions.ToValue(property);
            return true;
        }

        if (element.ValueKind == JsonValueKind.Array && int.TryParse(name, out var index) && index >= 0 && index < element.GetArrayLength())
        {
            value = JsonExtensions.ToValue(element[index]);
            return true;
        }

        return false;
    }

    public void Iterate(in EncodedTextWriter writer, BindingContext context, ChainSegment[] blockParamsVariables,
        object input, TemplateDelegate template, TemplateDelegate ifEmpty)
    {
        var element = JsonExtensions.ToElement(input);
        switch (element.ValueKind)
        {
            case JsonValueKind.Array:
                var items = (List<object?>)JsonExtensions.ToValue(element)!;
                new ListIterator<List<object?>, object?>().Iterate(writer, context, blockParamsVariables, items, template, ifEmpty);
                break;
            case JsonValueKind.Object:
                var properties = element.EnumerateObject().ToDictionary(property => property.Name, property => JsonExtensions.ToValue(property.Value));
                new DictionaryIterator<Dictionary<string, object?>, string, object?>().Iterate(writer, context, blockParamsVariables, properties, template, ifEmpty);
                break;
            default:
                ifEmpty(writer, context);
                break;
        }
    }
}

/// <summary>
/// Writes a JsonElement or JsonDocument as its plain text: a string without quotes, a number as
/// written, and an object or array as its JSON.
/// </summary>
internal class JsonFormatter : IFormatterProvider, IFormatter
{
    public bool TryCreateFormatter(Type type, out IFormatter formatter)
    {
        formatter = this;
        return type == typeof(JsonElement) || type == typeof(JsonDocument);
    }

    public void Format<T>(T value, in EncodedTextWriter writer)
    {
        writer.Write(JsonExtensions.ToElement(value!).ToString());
    }
}
