using System.Reflection;
using System.Text;

namespace Belrenix.Common;

public static class ObjectExtensions
{
    public static string Dump(this object obj)
    {
        var stringBuilder = new StringBuilder();
        var type = obj.GetType();

        stringBuilder.AppendLine(type.FullName + "{");

        foreach (var prop in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
        {
            stringBuilder.AppendLine($"\t{prop.Name}: {prop.GetValue(obj)?.ToString() ?? "null"}");
        }

        stringBuilder.AppendLine("}");

        return stringBuilder.ToString();
    }
}
