/*
 * One field's change from an old to a new value, with value equality so duplicate changes compare
 * equal.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace Belrenix.Api.Models;

public class FieldChange
{
  /// <summary>
  /// JsonConstructor makes System.Text.Json bind the three properties through these parameters.
  /// </summary>
  [JsonConstructor]
  public FieldChange(NotificationFieldChangeField field, string? oldValue, string newValue)
  {
    Field = field;
    OldValue = oldValue;
    NewValue = newValue;
  }

  public NotificationFieldChangeField Field { get; init; }

  public string? OldValue { get; init; }

  public string NewValue { get; init; }

  public override bool Equals(object? obj)
  {
    // An exact type match is required, so an instance of a derived type never equals a plain
    // FieldChange.
    if (obj == null || GetType() != obj.GetType())
    {
      return false;
    }

    var other = (FieldChange)obj;
    return Field == other.Field && OldValue == other.OldValue && NewValue == other.NewValue;
  }

  public override int GetHashCode()
  {
    return HashCode.Combine(Field, OldValue, NewValue);
  }
}
