/*
 * Polymorphic base keyed by a "class" JSON property; unrecognized discriminator values and
 * unregistered derived types are both handled as the plain base type.
 */
using System.Text.Json.Serialization;

namespace Belrenix.Api.Models;

[JsonPolymorphic(TypeDiscriminatorPropertyName = "class", UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType, IgnoreUnrecognizedTypeDiscriminators = true)]
[JsonDerivedType(typeof(CsvFileSchema), "CsvFileSchema")]
public class FileSchema
{
}
