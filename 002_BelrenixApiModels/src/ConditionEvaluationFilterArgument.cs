/*
 * Filter argument for condition evaluation, with typed operand slots for text, numbers, dates,
 * booleans, collections, enums and ids, plus the property it targets.
 */
using System;
using System.Collections.Generic;
using NodaTime;

namespace Belrenix.Api.Models;

public class ConditionEvaluationFilterArgument : FilterArgument
{
    public ConditionEvaluationFilterArgument() { }

    /// <summary>
    /// Copies the inherited Operator, Selector, Operand and ArgumentType, the string selector, and
    /// the text, number, date and relative operands. The name, property type, operand name and the
    /// other operand kinds keep their defaults.
    /// </summary>
    public ConditionEvaluationFilterArgument(ConditionEvaluationFilterArgument original)
    {
        this.Operator = original.Operator;
        this.Selector = original.Selector;
        StringSelector = original.StringSelector;
        Operand = original.Operand;
        TextOperand = original.TextOperand;
        NumberOperand = original.NumberOperand;
        DateOperand = original.DateOperand;
        RelativeOperand = original.RelativeOperand;
        ArgumentType = original.ArgumentType;
    }

    /// <summary>
    /// Chains to the copy constructor, then sets the init-only name, field type and operand name,
    /// which cannot be changed after construction.
    /// </summary>
    public ConditionEvaluationFilterArgument(ConditionEvaluationFilterArgument original, HypersyncFieldType fieldType, string propertyName, string operandName): this(original)
    {
        PropertyType = fieldType;
        Name = propertyName;
        OperandName = operandName;
    }
    
    public string Name { get; init; } = "";
    public string StringSelector { get; init; } = "";
    public HypersyncFieldType PropertyType { get; init; }
    public string? OperandName { get; init; }
    
    public List<string>? CollectionOperand { get; init; }
    public List<Enum>? EnumOperand { get; init; }
    public List<string>? UuidOperand { get; init; }
    public string? TextOperand { get; init; }
    public double? NumberOperand { get; init; }
    public Instant? DateOperand { get; init; }
    public bool? BooleanOperand { get; init; }
    
    public Type? EnumClass { get; init; }
    public string? RelativeOperand { get; init; }
}
