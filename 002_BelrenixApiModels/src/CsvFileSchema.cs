/*
 * File schema for CSV files that lists its tabular fields, empty by default.
 */
namespace Belrenix.Api.Models;

public class CsvFileSchema : FileSchema
{
    public TabularSchemaField[] Fields { get; init; } = [];
}
