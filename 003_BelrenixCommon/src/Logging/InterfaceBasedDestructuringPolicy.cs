/*
 * Lets objects choose their own log shape. Serilog asks each destructuring policy in turn; this
 * one handles only objects implementing ILogAsStructure or ILogAsString and returns false for
 * anything else, so other policies or default handling apply.
 */
using System.Diagnostics.CodeAnalysis;
using Serilog.Core;
using Serilog.Events;

namespace Belrenix.Common.Logging
{
    /// <summary>
    /// A destructuring policy that checks for structured logging interfaces.
    /// Objects implementing <see cref="ILogAsStructure"/> must have their LogRepresentation property defined to support logging.
    /// Objects implementing <see cref="ILogAsString"/> must have their ToString() method defined to support logging.
    /// These interfaces are defined in this Common library to avoid cross library dependencies.
    /// </summary>
    public class InterfaceBasedDestructuringPolicy : IDestructuringPolicy
    {
        public bool TryDestructure(object value, ILogEventPropertyValueFactory propertyValueFactory, [NotNullWhen(true)] out LogEventPropertyValue result)
        {
            // ILogAsStructure is tested first, so a type implementing both is logged through its
            // LogRepresentation, destructured deeply. An ILogAsString value logs its ToString
            // text, or its type name when that is null.
            result = value switch
            {
                ILogAsStructure structure => propertyValueFactory.CreatePropertyValue(structure.LogRepresentation, true),
                ILogAsString stringable => propertyValueFactory.CreatePropertyValue(stringable.ToString() ?? stringable.GetType().Name),
                _ => null!
            };
            return result != null;
        }
    }
}
