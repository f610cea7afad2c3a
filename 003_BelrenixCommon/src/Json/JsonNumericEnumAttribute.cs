/*
 * Marks an enum that CustomJsonStringEnumMemberConverter refuses to convert to strings.
 */
namespace Belrenix.Common.Json;

[AttributeUsage(AttributeTargets.Enum)]
public class JsonNumericEnumAttribute : Attribute
{
}
