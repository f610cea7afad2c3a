/*
 * Condition on one object, with an evaluation order, an optional name and explanation, a filter
 * expression and a result string.
 */
using NodaTime;

namespace Belrenix.Api.Models;

public class Condition : OrgEntityBase
{
    public ConditionType Type { get; set; }
    public ObjectType ObjectType { get; set; }
    public string ObjectId { get; set; } = "";
    public int EvaluationOrder { get; set; }
    public string? Name { get; set; }
    public string? Explanation { get; set; }
    public FilterDefinition<ConditionEvaluationFilterArgument> Expression { get; set; } = new();
    public string Result { get; set; } = "";
}
