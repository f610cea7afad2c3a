/*
 * Records one field's old and new values on an object; because the values are object-typed,
 * System.Text.Json reads them back as JsonElement.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace Belrenix.Api.Models;

public class FieldUpdateEntry
{
  public Guid ObjectId { get; set; }
  public ObjectType ObjectType { get; set; }
  public string FieldName { get; set; } = string.Empty;
  public object? NewValue { get; set; }
  public object? OldValue { get; set; }
}
