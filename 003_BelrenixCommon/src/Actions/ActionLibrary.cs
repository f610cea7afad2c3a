/*
 * Registry of action instances keyed by lower-cased class name. Subclasses register types through
 * AddActions; each type is created once, using a constructor that takes the service provider.
 * Lookups lower-case the requested name, so matching ignores case.
 */
using System;
using System.Collections.Generic;

namespace Belrenix.Common.Actions;

public abstract class ActionLibrary : IActionLibrary
{
    private IServiceProvider _serviceProvider;
    private readonly Dictionary<string, IAction> _actions;

    protected ActionLibrary(IServiceProvider serviceProvider)
    {
        _serviceProvider = serviceProvider;
        _actions = new Dictionary<string, IAction>();
    }

    protected void AddActions(List<Type> actionTypes)
    {
        foreach (var actionType in actionTypes) {
            // IsSubclassOf is false for ActionBase itself, so only derived types pass.
            if (!actionType.IsSubclassOf(typeof(ActionBase))) {
                throw new InvalidOperationException($"Action type {actionType.FullName} is not a subclass of ActionBase");
            }

            var actionName = actionType.Name.ToLower();
            if (Activator.CreateInstance(actionType, _serviceProvider) is not IAction action) {
                throw new InvalidOperationException($"failed to create {actionName}");
            }
            // Dictionary.Add throws on a duplicate key, for example two classes named SendMail in
            // different namespaces.
            _actions.Add(actionName, action);
        }
    }

    public IAction? GetAction(string name)
    {
        return _actions.GetValueOrDefault(name.ToLower());
    }
}
