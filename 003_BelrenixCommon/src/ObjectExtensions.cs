/*
 * Builds multiline text with an object's runtime type name and each public, non-indexer instance
 * property as its ToString value.
 */
using System.Reflection;
using System.Text;

namespace Belrenix.Common;

public static class ObjectExtensions
{
    public static string Dump(this object obj)
    {
        var stringBuilder = new StringBuilder();
        // A null receiver throws here, since extension methods can be called on null.
        var type = obj.GetType();

        stringBuilder.AppendLine(type.FullName + "{");

        // Indexers take arguments and have no single value, so they are left out.
        foreach (var prop in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                     .Where(prop => prop.GetIndexParameters().Length == 0))
        {
            // Null values print as the word null, and a getter that throws makes the whole Dump
            // throw.
            stringBuilder.AppendLine($"\t{prop.Name}: {prop.GetValue(obj)?.ToString() ?? "null"}");
        }

        stringBuilder.AppendLine("}");

        return stringBuilder.ToString();
    }
}
