/*
 * Holds SQL text and an ordered list of values, independent of any database provider, and builds a
 * provider's DbCommand or DbBatchCommand from them on demand. The interface's default methods
 * create the concrete command, copy the text and append one provider parameter per generic
 * parameter in sequence order, so values bind by position. Because these are default interface
 * members, they can only be called through an IGenericDbCommand reference. GenericDbCommand
 * supplies the data, either as ready parameter objects or as raw values that it wraps one by one.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace Belrenix.Common.Ado;

public interface IGenericDbCommand
{
    string CommandText { get; }
    IEnumerable<IGenericDbPositionalParameter>? Parameters { get; }

    public TCommand ToProviderSpecificCommand<TCommand, TParam>()
        where TCommand : DbCommand, new() where TParam : DbParameter, new()
    {
        var command = new TCommand { CommandText = CommandText };

        // A null Parameters sequence yields a command with no parameters rather than an error.
        if (Parameters != null) {
            foreach (var genericParam in Parameters) {
                command.Parameters.Add(genericParam.ToProviderSpecificParameter<TParam>());
            }
        }

        return command;
    }

    public TBatchCommand ToProviderSpecificBatchCommand<TBatchCommand, TParam>()
        where TBatchCommand : DbBatchCommand, new() where TParam : DbParameter, new()
    {
        var command = new TBatchCommand { CommandText = CommandText };

        if (Parameters != null) {
            foreach (var genericParam in Parameters) {
                command.Parameters.Add(genericParam.ToProviderSpecificParameter<TParam>());
            }
        }

        return command;
    }
}

public class GenericDbCommand : IGenericDbCommand
{
    public string CommandText { get; init; }
    public IEnumerable<IGenericDbPositionalParameter>? Parameters { get; init; }

    public GenericDbCommand(string commandText, IEnumerable<IGenericDbPositionalParameter>? parameters)
    {
        CommandText = commandText;
        Parameters = parameters;
    }

    /// <summary>
    /// Each value becomes one positional parameter in argument order; for example, ("...", 5, "a")
    /// gives two parameters. Select is lazy, so the wrappers are rebuilt each time Parameters is
    /// enumerated.
    /// </summary>
    public GenericDbCommand(string commandText, params object?[] paramValues)
        : this(commandText, paramValues.Select(obj => new GenericDbPositionalParameter(obj))) {}
}
