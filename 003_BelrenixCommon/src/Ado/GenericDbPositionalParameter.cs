/*
 * Wraps one positional value; conversion creates a provider parameter carrying only that value,
 * null as DBNull.Value, leaving name, type and direction at the provider's defaults.
 */
using System.Data.Common;

namespace Belrenix.Common.Ado;

public interface IGenericDbPositionalParameter
{
    object? Value { get; }

    public TParam ToProviderSpecificParameter<TParam>() where TParam : DbParameter, new()
    {
        return new TParam { Value = Value ?? DBNull.Value };
    }
}

public class GenericDbPositionalParameter : IGenericDbPositionalParameter
{
    public object? Value { get; init; }

    public GenericDbPositionalParameter(object? value)
    {
        Value = value;
    }
}
