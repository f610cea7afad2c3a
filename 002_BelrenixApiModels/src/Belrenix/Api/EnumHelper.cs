/*
 * Maps enum values to and from the strings in their EnumMember attributes by reflecting over the
 * enum's members, and throws InvalidOperationException when no attribute or match exists.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace Belrenix.Api;

public static class EnumHelper
{
    public static TAttribute? GetAttribute<TAttribute, TEnum>(TEnum enumValue)
        where TAttribute : Attribute
        where TEnum : Enum
    {
        // The member is looked up by its ToString name, so a value with no named member, such as
        // an undefined number, finds nothing and First throws.
        return typeof(TEnum).GetMember(enumValue.ToString()).First().GetCustomAttribute<TAttribute>();
    }
    
    public static string GetEnumName<TEnum>(TEnum enumValue)
        where TEnum : Enum
    {
        string? name = GetAttribute<EnumMemberAttribute, TEnum>(enumValue)?.Value;

        if (name == null)
            throw new InvalidOperationException($"{enumValue} has no EnumMember Attribute");

        return name;
    }

    public static TEnum GetEnumValue<TEnum>(string enumString)
        where TEnum : struct, Enum
    {
        // The match is exact and case-sensitive: a member marked with EnumMember "done" turns
        // "done" into its member name and then its value, while "Done" throws.
        if (
            Enum.TryParse(typeof(TEnum).GetMembers().ToArray().Where(member =>
                         member.GetCustomAttribute<EnumMemberAttribute>()?.Value == enumString)
                     .FirstOrDefault()?.Name
                 ?? throw new InvalidOperationException($"Enum {typeof(TEnum).Name} has no member {enumString}"),
                 out TEnum enumValue)
        )
        {
            return enumValue;
        }

        throw new InvalidOperationException($"Enum {typeof(TEnum).Name} has no member {enumString}");
    }
}
