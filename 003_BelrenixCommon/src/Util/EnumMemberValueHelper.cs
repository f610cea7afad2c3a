/*
 * Returns the EnumMemberAttribute value of an enum member found by name, or null when the member
 * has no attribute or the value matches no single member.
 */
using System.Reflection;
using System.Runtime.Serialization;

namespace Belrenix.Common.Util;

public static class EnumMemberValueHelper
{
    public static string? GetEnumMemberValue<T>(this T value) where T : Enum
    {
        var fi = typeof(T).GetTypeInfo().DeclaredMembers.SingleOrDefault(x => x.Name == value.ToString());

        return fi?.GetCustomAttribute<EnumMemberAttribute>(false)?.Value;
    }
}
