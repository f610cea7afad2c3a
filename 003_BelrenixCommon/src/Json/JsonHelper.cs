/*
 * Logs a tree-shaped report of where a serialized object's bytes go. The object is serialized to a
 * JsonElement and walked recursively. An object lists each property's size and share, largest
 * first, then descends only into the largest property. An array reports its length and average
 * element size, then descends into its first element if that element is a container. A scalar
 * prints its own size. Sizes are byte counts of each value re-serialized to UTF-8, so property
 * names and punctuation are never counted.
 */
using System.Text.Json;
using System.Text;
using Serilog;

namespace Belrenix.Common.Json;

public static class JsonHelper
{
    /// <summary>
    /// The root is depth 0; at depth 5 only a marker line is written instead of any sizes.
    /// </summary>
    private const int MaxDepth = 5;

    public static void LogObjectSizeByProperty(object obj, string jsonObjectName)
    {
        // A null object is logged once and nothing is analyzed.
        if (obj == null)
        {
            Log.Information("{JsonObjectName} is null", jsonObjectName);
            return;
        }

        // Any exception from serialization or the walk is logged and swallowed, so callers never
        // see a failure.
        try
        {
            var jsonElement = BelrenixJsonSerializer.SerializeToElement(obj);
            var sb = new StringBuilder();
            sb.AppendLine($"Size analysis for {jsonObjectName}:");
            AnalyzeElement(jsonElement, jsonObjectName, 0, sb);
            Log.Information(sb.ToString().TrimEnd());
        }
        catch (Exception ex)
        {
            Log.Error(ex, "Failed to analyze object {JsonObjectName}", jsonObjectName);
        }
    }

    internal static void AnalyzeElement(JsonElement element, string elementName, int depth, StringBuilder sb)
    {
        if (depth >= MaxDepth)
        {
            var indent = new string(' ', depth * 2);
            sb.AppendLine($"{indent}[Reached maximum depth at {elementName}]");
            return;
        }

        switch (element.ValueKind)
        {
            case JsonValueKind.Object:
                AnalyzeObject(element, elementName, depth, sb);
                break;
            case JsonValueKind.Array:
                AnalyzeArray(element, elementName, depth, sb);
                break;
            default:
                // A scalar's size is its JSON text, quotes included; for example, the string abc
                // counts as 5 bytes.
                var bytes = BelrenixJsonSerializer.SerializeToUtf8Bytes(element);
                var size = bytes.Length;
                var indent = new string(' ', depth * 2);
                sb.AppendLine($"{indent}└─ {elementName}: {FormatBytes(size)} [{FormatValueKind(element.ValueKind)}]");
                break;
        }
    }

    internal static void AnalyzeObject(JsonElement objectValue, string objectName, int depth, StringBuilder sb)
    {
        var propertyInfos = GetPropertySizes(objectValue);
        var indent = new string(' ', depth * 2);

        if (propertyInfos.Count == 0)
        {
            sb.AppendLine($"{indent}└─ {objectName}: empty object");
            return;
        }

        // The total is the sum of the property values only. For {"a":1,"bb":"xy"} the sizes are 1
        // and 4, so the total is 5 and the shares are 20.0% and 80.0%.
        var totalSize = propertyInfos.Sum(p => p.Size);
        sb.AppendLine($"{indent}├─ {objectName}: {FormatBytes(totalSize)} [Object]");

        // Sort properties by size for this level
        var topProperties = propertyInfos.OrderByDescending(p => p.Size).ToList();

        // Display properties at this level (sorted by size)
        for (var i = 0; i < topProperties.Count; i++)
        {
            var prop = topProperties[i];
            // This guard keeps the percentage from dividing by zero.
            var percentage = totalSize > 0 ? (double)prop.Size / totalSize * 100 : 0;
            var propIndent = new string(' ', (depth + 1) * 2);
            // The last listed property gets the closing branch glyph.
            var connector = i == topProperties.Count - 1 ? "└─" : "├─";
            sb.AppendLine($"{propIndent}{connector} {prop.Name}: {FormatBytes(prop.Size)} ({percentage:F1}%) [{FormatValueKind(prop.ValueKind)}]");
        }

        // Recursively analyze the largest property only (going deeper)
        var largestProperty = topProperties[0];
        // When two properties tie for largest, the sort is stable, so the one earlier in the
        // document is the one explored.
        if (objectValue.TryGetProperty(largestProperty.Name, out var largestValue))
        {
            var childName = objectName + "." + largestProperty.Name;
            AnalyzeElement(largestValue, childName, depth + 1, sb);
        }
    }

    internal static void AnalyzeArray(JsonElement arrayValue, string arrayName, int depth, StringBuilder sb)
    {
        var arrayLength = arrayValue.GetArrayLength();
        var bytes = BelrenixJsonSerializer.SerializeToUtf8Bytes(arrayValue);
        var totalSize = bytes.Length;
        var indent = new string(' ', depth * 2);

        if (arrayLength == 0)
        {
            sb.AppendLine($"{indent}└─ {arrayName}: empty array");
            return;
        }

        // This is integer division over the full array text, brackets and commas included; for
        // example, [1,2,3] is 7 bytes over 3 elements, so the average is 2 B.
        var avgElementSize = totalSize / arrayLength;
        var firstElement = arrayValue[0];

        sb.AppendLine($"{indent}├─ {arrayName}: {FormatBytes(totalSize)} [Array]");
        sb.AppendLine($"{indent}  ├─ Length: {arrayLength}");
        sb.AppendLine($"{indent}  └─ Avg element: {FormatBytes(avgElementSize)}");

        // Recursively analyze the first element as representative
        if (firstElement.ValueKind == JsonValueKind.Object || firstElement.ValueKind == JsonValueKind.Array)
        {
            AnalyzeElement(firstElement, arrayName + "[0]", depth + 1, sb);
        }
    }

    internal static List<PropertySizeInfo> GetPropertySizes(JsonElement jsonObject)
    {
        var properties = new List<PropertySizeInfo>();

        foreach (var property in jsonObject.EnumerateObject())
        {
            var bytes = BelrenixJsonSerializer.SerializeToUtf8Bytes(property.Value);
            var size = bytes.Length;
            properties.Add(new PropertySizeInfo
            {
                Name = property.Name,
                Size = size,
                ValueKind = property.Value.ValueKind
            });
        }

        return properties;
    }

    /// <summary>
    /// For example, 1536 becomes "1.50 KB"; the thresholds are powers of 1024.
    /// </summary>
    internal static string FormatBytes(long bytes)
    {
        if (bytes < 1024)
        {
            return $"{bytes} B";
        }
        if (bytes < 1024 * 1024)
        {
            return $"{bytes / 1024.0:F2} KB";
        }
        return $"{bytes / (1024.0 * 1024.0):F2} MB";
    }

    /// <summary>
    /// True and False are merged into Bool; every other kind uses its enum name, such as String or
    /// Null.
    /// </summary>
    internal static string FormatValueKind(JsonValueKind kind)
    {
        return kind switch
        {
            JsonValueKind.True or JsonValueKind.False => "Bool",
            _ => kind.ToString()
        };
    }

    internal class PropertySizeInfo
    {
        public string Name { get; set; } = "";
        public long Size { get; set; }
        public JsonValueKind ValueKind { get; set; }
    }
}
