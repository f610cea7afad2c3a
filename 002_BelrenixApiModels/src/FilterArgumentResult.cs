/*
 * Result of evaluating one filter argument, tied to it by FilterArgumentIndex. It holds a value of
 * one kind (number, string, date or boolean), optionally a relative value of the same kind, and
 * message detail. Each typed constructor chains to the index-only one and sets just its own value.
 * Each two-value constructor chains to the matching one-value constructor before setting the
 * relative value, so properties of the other kinds stay null.
 */
using NodaTime;
using System.ComponentModel.DataAnnotations;

namespace Belrenix.Api.Models;

public class FilterArgumentResult
{
  public FilterArgumentResult(int filterArgumentIndex)
  {
    FilterArgumentIndex = filterArgumentIndex;
  }

  public FilterArgumentResult(int filterArgumentIndex, double numberValue) : this(filterArgumentIndex)
  {
    NumberValue = numberValue;
  }

  public FilterArgumentResult(int filterArgumentIndex, string stringValue) : this(filterArgumentIndex)
  {
    StringValue = stringValue;
  }

  public FilterArgumentResult(int filterArgumentIndex, Instant dateValue) : this(filterArgumentIndex)
  {
    DateValue = dateValue;
  }

  public FilterArgumentResult(int filterArgumentIndex, bool boolValue) : this(filterArgumentIndex)
  {
    BoolValue = boolValue;
  }

  public FilterArgumentResult(int filterArgumentIndex, double numberValue, double? relativeNumberValue) : this(filterArgumentIndex, numberValue)
  {
    RelativeNumberValue = relativeNumberValue;
  }

  public FilterArgumentResult(int filterArgumentIndex, string stringValue, string? relativeStringValue)
    : this(filterArgumentIndex, stringValue)
  {
    RelativeStringValue = relativeStringValue;
  }

  public FilterArgumentResult(int filterArgumentIndex, Instant dateValue, Instant? relativeDateValue) : this(filterArgumentIndex, dateValue)
  {
    RelativeDateValue = relativeDateValue;
  }

  public FilterArgumentResult(int filterArgumentIndex, bool boolValue, bool? relativeBoolValue) : this(filterArgumentIndex, boolValue)
  {
    RelativeBoolValue = relativeBoolValue;
  }

  /// <summary>
  /// Position of the argument this result belongs to; FilterArgumentResultInternal sets it to -1.
  /// </summary>
  public int FilterArgumentIndex { get; set; }

  // Used by numbers
  public double? NumberValue { get; set; }
  // Used by strings
  public string? StringValue { get; set; }
  // Used by dates
  public Instant? DateValue { get; set; }
  // Used by booleans
  public bool? BoolValue { get; set; }

  /// <summary>
  /// Relative values are set only by the two-value constructors; for example, (0, 5.0, 3.0) gives
  /// NumberValue 5 and RelativeNumberValue 3.
  /// </summary>
  public double? RelativeNumberValue { get; set; }
  // Used by strings
  public string? RelativeStringValue { get; set; }
  // Used by dates
  public Instant? RelativeDateValue { get; set; }
  // Used by booleans
  public bool? RelativeBoolValue { get; set; }

  public ArgumentMessageDetail? ArgumentMessageDetail { get; set; }
}
