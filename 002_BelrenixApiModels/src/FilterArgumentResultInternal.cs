/*
 * Filter result extended with whether its condition held and the TestResult that follows from it.
 * The base constructor gets index -1, and the core constructor derives Outcome. The other
 * overloads chain to it and then set a value and a relative value, as the base class does.
 */
using NodaTime;
using System.ComponentModel.DataAnnotations;

namespace Belrenix.Api.Models;

public class FilterArgumentResultInternal : FilterArgumentResult
{
  /// <summary>
  /// A true condition keeps conditionResult as Outcome, while a false one flips it: (false, Passed)
  /// gives Failed, (false, Failed) gives Passed, and any result other than Passed also becomes
  /// Passed.
  /// </summary>
  public FilterArgumentResultInternal(bool conditionValue, TestResult conditionResult) : base(-1)
  {
    ConditionValue = conditionValue;

    if (conditionValue)
    {
      Outcome = conditionResult;
    }
    else
    {
      if (conditionResult.Equals(TestResult.Passed))
      {
        Outcome = TestResult.Failed;
      }
      else
      {
        Outcome = TestResult.Passed;
      }
    }
  }

  /// <summary>
  /// These overloads differ only in the nullable value type, so the one that binds depends on the
  /// static type of the value argument.
  /// </summary>
  public FilterArgumentResultInternal(bool conditionValue, TestResult conditionResult, double? numberValue) : this(conditionValue, conditionResult)
  {
    NumberValue = numberValue;
  }

  public FilterArgumentResultInternal(bool conditionValue, TestResult conditionResult, string? stringValue) : this(conditionValue, conditionResult)
  {
    StringValue = stringValue;
  }

  public FilterArgumentResultInternal(bool conditionValue, TestResult conditionResult, Instant? dateValue) : this(conditionValue, conditionResult)
  {
    DateValue = dateValue;
  }

  public FilterArgumentResultInternal(bool conditionValue, TestResult conditionResult, bool? boolValue) : this(conditionValue, conditionResult)
  {
    BoolValue = boolValue;
  }

  public FilterArgumentResultInternal(bool conditionValue, TestResult conditionResult, double? numberValue, double? relativeNumberValue) : this(conditionValue,
    conditionResult, numberValue)
  {
    RelativeNumberValue = relativeNumberValue;
  }

  public FilterArgumentResultInternal(bool conditionValue, TestResult conditionResult, string? stringValue, string? relativeStringValue) : this(conditionValue,
    conditionResult, stringValue)
  {
    RelativeStringValue = relativeStringValue;
  }

  public FilterArgumentResultInternal(bool conditionValue, TestResult conditionResult, Instant? dateValue, Instant? relativeDateValue) : this(conditionValue,
    conditionResult, dateValue)
  {
    RelativeDateValue = relativeDateValue;
  }

  public FilterArgumentResultInternal(bool conditionValue, TestResult conditionResult, bool? boolValue, bool? relativeBoolValue) : this(conditionValue,
    conditionResult, boolValue)
  {
    RelativeBoolValue = relativeBoolValue;
  }

  /// <summary>
  /// Raw truth of the condition, kept alongside the derived Outcome.
  /// </summary>
  public bool ConditionValue { get; set; }

  public TestResult Outcome { get; set; }
}
