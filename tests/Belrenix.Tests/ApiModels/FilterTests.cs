/*
 * Checks how filter arguments read their JSON operand, how a condition's truth turns a test result
 * into an outcome, how proof rows hold their results, how ConditionEvaluationFilterArgument copies
 * another argument, and how integration settings validate criteria and expose fields the type does
 * not declare. Arguments and settings are read from short JSON strings with
 * BelrenixJsonSerializer.
 */
using Xunit;
using Belrenix.Api.Models;
using Belrenix.Common.Json;
using NodaTime;

namespace Belrenix.Tests.ApiModels;

public class FilterTests
{
    [Fact]
    public void FilterArgument_OperandReadersAnswerOnlyForTheirOwnJsonKind()
    {
        FilterArgument Read(string operand) =>
            BelrenixJsonSerializer.Deserialize<FilterArgument>("{\"selector\": \"s\", \"operand\": " + operand + "}")!;

        // Each reader answers only for its own JSON kind and gives null otherwise, so a number is
        // not read as a string and the text "true" is not a boolean.
        Assert.Equal(2.5, Read("2.5").OperandAsNumber());
        Assert.Null(Read("2.5").OperandAsString());
        Assert.Equal("true", Read("\"true\"").OperandAsString());
        Assert.Null(Read("\"true\"").OperandAsBoolean());
        Assert.False(Read("false").OperandAsBoolean());
        Assert.Null(Read("false").OperandAsNumber());
        // A null array element becomes an empty string; an argument with no operand gives a null
        // list.
        Assert.Equal(["a", ""], Read("[\"a\", null]").OperandAsStringList());
        Assert.Null(new FilterArgument().OperandAsStringList());
        Assert.Equal(Operator.None, Read("1").Operator);
    }

    [Fact]
    public void FilterArgumentResultInternal_FlipsTheResultWhenTheConditionIsFalse()
    {
        Assert.Equal(TestResult.Failed, new FilterArgumentResultInternal(true, TestResult.Failed).Outcome);
        Assert.Equal(TestResult.Passed, new FilterArgumentResultInternal(true, TestResult.Passed).Outcome);
        // A true condition keeps the test result and a false one flips it, Passed to Failed and
        // Failed to Passed.
        Assert.Equal(TestResult.Failed, new FilterArgumentResultInternal(false, TestResult.Passed).Outcome);

        var result = new FilterArgumentResultInternal(false, TestResult.Failed, 5.0, 3.0);
        // The two numbers fill NumberValue and RelativeNumberValue, and FilterArgumentIndex is -1
        // when none is given.
        Assert.Equal((TestResult.Passed, false, -1), (result.Outcome, result.ConditionValue, result.FilterArgumentIndex));
        Assert.Equal((5.0, 3.0), (result.NumberValue, result.RelativeNumberValue));
        Assert.Null(result.StringValue);
    }

    [Fact]
    public void ProofRowResult_CopiesInternalResultsIntoANewList()
    {
        var internals = new List<FilterArgumentResultInternal> { new(true, TestResult.Passed, "x") };

        var row = new ProofRowResult(internals, TestResult.Passed);
        // The constructor taking internal results copies them into a new list of the same objects
        // and sets RowIndex 0, while the indexed one keeps the given list itself.
        Assert.NotSame(internals, row.FilterArgumentResults);
        Assert.Same(internals[0], Assert.Single(row.FilterArgumentResults));
        Assert.Equal(0, row.RowIndex);

        var results = new List<FilterArgumentResult> { new(2, "y") };
        var indexed = new ProofRowResult(4, results, TestResult.Failed);
        Assert.Equal((4, TestResult.Failed), (indexed.RowIndex, indexed.RowOutcome));
        Assert.Same(results, indexed.FilterArgumentResults);
    }

    [Fact]
    public void ConditionEvaluationFilterArgument_CopiesTheOperandsButNotNameOrOtherKinds()
    {
        var original = new ConditionEvaluationFilterArgument
        {
            Selector = "due", StringSelector = "dueDate", ArgumentType = FilterArgumentType.Relative,
            Operand = BelrenixJsonSerializer.SerializeToElement(3), TextOperand = "t", NumberOperand = 3,
            DateOperand = Instant.FromUtc(2024, 5, 1, 0, 0), RelativeOperand = "P3D",
            Name = "old", BooleanOperand = true, OperandName = "n0"
        };

        var copy = new ConditionEvaluationFilterArgument(original);
        Assert.Equal((original.Selector, original.StringSelector, original.ArgumentType), (copy.Selector, copy.StringSelector, copy.ArgumentType));
        Assert.Equal(3.0, copy.OperandAsNumber());
        Assert.Equal((original.TextOperand, original.NumberOperand, original.DateOperand, original.RelativeOperand),
            (copy.TextOperand, copy.NumberOperand, copy.DateOperand, copy.RelativeOperand));
        // The copy takes selectors, argument type and the raw, text, number, date and relative
        // operands, but not Name, BooleanOperand or OperandName; the longer constructor sets
        // PropertyType, Name and OperandName from its arguments.
        Assert.Equal("", copy.Name);
        Assert.Null(copy.BooleanOperand);
        Assert.Null(copy.OperandName);

        var named = new ConditionEvaluationFilterArgument(original, HypersyncFieldType.Date, "dueDate", "days");
        Assert.Equal((HypersyncFieldType.Date, "dueDate", "days"), (named.PropertyType, named.Name, named.OperandName));
        Assert.Equal("P3D", named.RelativeOperand);
    }

    [Fact]
    public void HypersyncIntegrationSettings_CriteriaValuesNeedASavedCriterion()
    {
        var settings = BelrenixJsonSerializer.Deserialize<HypersyncIntegrationSettings>(
            "{\"criteria\": {\"region\": \"CriterionValue|eu\", \"other\": \"plain\", \"count\": 3, \"empty\": null}}")!;

        // The region entry carries the CriterionValue| marker, so the settings stay invalid until
        // a regionSavedCriterion entry exists; plain, numeric and null entries need none, and
        // settings without criteria are valid.
        Assert.False(settings.IsCriteriaValid());
        settings.Criteria["regionSavedCriterion"] = new { id = "eu" };
        Assert.True(settings.IsCriteriaValid());
        Assert.True(new HypersyncIntegrationSettings().IsCriteriaValid());
    }

    [Fact]
    public void ExtensionData_GetValueReadsUndeclaredFieldsAsTheRequestedType()
    {
        var settings = BelrenixJsonSerializer.Deserialize<HypersyncIntegrationSettings>(
            "{\"isEnabled\": true, \"retries\": 5, \"labels\": [\"a\", \"b\"]}")!;

        Assert.True(settings.IsEnabled);
        // retries and labels are not declared properties, so they land in ExtensionData; GetValue
        // converts them to the asked type and gives the type's default for a missing key, even on
        // a new IntegrationSettings.
        Assert.Equal(5, settings.ExtensionData.GetValue<int>("retries"));
        Assert.Equal(["a", "b"], settings.ExtensionData.GetValue<List<string>>("labels"));
        Assert.Null(settings.ExtensionData.GetValue<string>("missing"));
        Assert.Equal(0, new IntegrationSettings().ExtensionData.GetValue<int>("retries"));
    }
}
