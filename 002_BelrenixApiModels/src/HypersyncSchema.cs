/*
 * Describes the shape of synced data: a format, whether it is hierarchical, and a list of typed,
 * labelled fields. Each class has only one public constructor, and its parameter names match the
 * properties, which System.Text.Json needs to bind them when deserializing.
 */
using System.ComponentModel.DataAnnotations;

namespace Belrenix.Api.Models
{
  public class HypersyncSchema
  {
    /// <summary>
    /// Type-check exceptions stay on unless the caller turns them off.
    /// </summary>
    public HypersyncSchema(HypersyncDataFormat format, bool isHierarchical, List<HypersyncSchemaField> fields, bool throwTypeCheckingExceptions = true)
    {
      Format = format;
      IsHierarchical = isHierarchical;
      Fields = fields;
      ThrowTypeCheckingExceptions = throwTypeCheckingExceptions;
    }

    public HypersyncDataFormat Format { get; set; }

    public bool IsHierarchical { get; set; }

    public List<HypersyncSchemaField> Fields { get; set; }

    public bool ThrowTypeCheckingExceptions { get; set; }
  }

  public class HypersyncSchemaField
  {
    public HypersyncSchemaField(string property, string label, HypersyncFieldType type)
    {
      Property = property;
      Label = label;
      Type = type;
    }

    public string Property { get; set; }

    public string Label { get; set; }

    public HypersyncFieldType Type { get; set; }
  }
}
