/*
 * One filter condition: an Operator, a selector given as a string or a FunctionSelector, and an
 * operand held as a raw JsonElement. The constructors serialize a string list or a boolean into
 * that element and turn Selector enums into names through EnumHelper. Each OperandAs method reads
 * the element back. It returns null when the element is missing or of another JSON kind, so
 * callers must use the reader that matches the operand they expect.
 */
using System.Text.Json;

namespace Belrenix.Api.Models;

public class FilterArgument
{
  public Operator Operator { get; init; } = Operator.None;
  public string Selector { get; init; } = "";

  // For FunctionSelector-type arguments
  public FunctionSelector? FunctionSelector { get; init; }

  public JsonElement? Operand { get; init; }

  public string? ArgumentType { get; init; }

  public FilterArgument(Operator op, List<string> operand)
  {
    Operator = op;
    // Serializing the list yields an Array element, which OperandAsStringList reads back.
    Operand = JsonSerializer.SerializeToElement(operand);
  }

  public FilterArgument(Operator op, string selector, List<string> operand) : this(op, operand)
  {
    Selector = selector;
  }

  public FilterArgument(Operator op, Selector selector, List<string> operand) : this(op, operand)
  {
    Selector = EnumHelper.GetEnumName(selector);
  }

  public FilterArgument(Operator op, Selector selector, bool booleanOperand)
  {
    Operator = op;
    Selector = EnumHelper.GetEnumName(selector);
    Operand = JsonSerializer.SerializeToElement(booleanOperand);
  }

  public FilterArgument()
  { }

  /// <summary>
  /// Converts each enum value to its name and reuses the string-list constructor.
  /// </summary>
  public static FilterArgument CreateEnumFilterArgument<E>(Operator op, Selector selector, List<E> enumValues) where E : System.Enum
  {
    // Convert enums to strings
    var stringValues = enumValues.Select((enumVal) =>
    {
      return EnumHelper.GetEnumName<E>(enumVal);
    }).ToList();

    return new FilterArgument(op, selector, stringValues);
  }

  public List<string>? OperandAsStringList()
  {
    if (Operand == null || Operand.Value.ValueKind != JsonValueKind.Array)
    {
      return null;
    }

    // JSON null items become empty strings, so ["a", null] gives ["a", ""]; GetString throws on
    // items that are neither strings nor null.
    return Operand.Value.EnumerateArray().Select(e => e.GetString() ?? "").ToList();
  }

  public string? OperandAsString()
  {
    if (Operand == null || Operand.Value.ValueKind != JsonValueKind.String)
    {
      return null;
    }

    return Operand.Value.GetString();
  }

  public double? OperandAsNumber()
  {
    if (Operand == null || Operand.Value.ValueKind != JsonValueKind.Number)
    {
      return null;
    }

    return Operand.Value.GetDouble();
  }

  public bool? OperandAsBoolean()
  {
    if (Operand == null)
    {
      return null;
    }

    // Only the True and False kinds count, so a string such as "true" yields null.
    switch (Operand.Value.ValueKind)
    {
      case JsonValueKind.True:
        return true;
      case JsonValueKind.False:
        return false;
      default:
        return null;
    }
  }
}
