/*
 * Reuses the base serializer and changes only its options and logger, both set after the base
 * constructor runs.
 */
using Serilog;

namespace Belrenix.Common.Json;

/// <inheritdoc />
public class BelrenixJsonSerializerWithFullEnumConversion : BelrenixJsonSerializer
{
    /// <summary>
    /// Constructor.
    /// </summary>
    public BelrenixJsonSerializerWithFullEnumConversion()
    {
        // Overwrites the options the base constructor assigned.
        _instanceOptions = FullEnumSerializationOptions;
        // Log events carry this subclass as their source context.
        _logger = Log.ForContext<BelrenixJsonSerializerWithFullEnumConversion>();
    }
}
