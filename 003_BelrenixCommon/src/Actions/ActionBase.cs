/*
 * Base for actions that run in three steps. First it copies the given properties into a new bag,
 * with string values resolved against the context. Then the subclass runs on that copy. Finally it
 * stores the subclass result in the context under "context.<actionName>" and returns that same
 * context object. Nested property bags are resolved recursively, ints and bools become strings,
 * and JSON elements are turned into text before resolving. Because the context is changed in
 * place, later actions sharing it can read earlier results.
 */
namespace Belrenix.Common.Actions;

using Belrenix.Common.Properties;
using Serilog;
using System;
using System.Text.Json;
using System.Threading.Tasks;

public abstract class ActionBase : IAction
{
    protected static readonly ILogger Logger = Log.ForContext<ActionBase>();
    /// <summary>
    /// This single static instance is shared by every action and call, so any write to it is seen
    /// by all of them.
    /// </summary>
    protected static readonly PropertyBag EmptyResult = new PropertyBag();
    protected readonly IServiceProvider ServiceProvider;

    protected ActionBase(IServiceProvider serviceProvider)
    {
        ServiceProvider = serviceProvider;
    }

    public async Task<PropertyBag> Execute(string actionName, PropertyBag context, PropertyBag properties)
    {
        var transformedProperties = TransformStringProperties(actionName, properties, context);
        var actionResult = await InternalRunAction(transformedProperties);
        return ResultContextFromAction(context, actionName, actionResult);
    }

    protected abstract Task<PropertyBag> InternalRunAction(PropertyBag transformedProperties);

    private PropertyBag TransformStringProperties(string actionName, PropertyBag properties, PropertyBag context)
    {
        var result = new PropertyBag();
        var log = Logger.ForContext("actionName", actionName);

        foreach (var (key, val) in properties) {
            switch (val) {
                case string s:
                    result[key] = TransformPropertyValueFromContext(s, context);
                    break;
                case int i:
                    result[key] = i.ToString();
                    break;
                case bool b:
                    result[key] = b.ToString();
                    break;
                // JsonElement.ToString gives the plain value for JSON strings and the raw JSON
                // text for objects, arrays, numbers and booleans; that text is then resolved like
                // any other string.
                case JsonElement j:
                    result[key] = TransformPropertyValueFromContext(j.ToString(), context);
                    break;
                case PropertyBag pb:
                    result[key] = TransformStringProperties(actionName, pb, context);
                    break;
                // Values of other types are not copied into the result, so the subclass never
                // receives them.
                default:
                    log.Debug("unknown type : {propertyType}", val.GetType());
                    continue;
            }

            log.Debug("transform property: {key} => {value} to {resultValue}", key, val, result[key]);
        }

        return result;
    }

    private PropertyBag ResultContextFromAction(PropertyBag context, string actionName, PropertyBag actionResult)
    {
        var log = Logger.ForContext("actionName", actionName);
        // For example, action name "sendmail" stores its result at "context.sendmail", and a
        // second run under that name writes to the same key.
        var resultContextKey = $"context.{actionName}";
        context[resultContextKey] = actionResult;
        log.Debug("set result into context key: {resultContextKey}", resultContextKey);
        return context;
    }

    private string? TransformPropertyValueFromContext(string? propertyValue, PropertyBag context)
    {
        return PropertyTransformer.TransformAllMatches(propertyValue, context);
    }
}
