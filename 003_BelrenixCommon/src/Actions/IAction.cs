/*
 * Contract for a runnable action given its name, context and properties.
 */
using System.Threading.Tasks;
using Belrenix.Common.Properties;

namespace Belrenix.Common.Actions;

public interface IAction
{
    Task<PropertyBag> Execute(string actionName, PropertyBag context, PropertyBag properties);
}
