/*
 * The shape of one result page: an optional item array and an optional continuation token.
 */
namespace Belrenix.CLI.Models;

public class DataPage<TData>{
    public TData[]? Data { get; init; }
    public string? ContinuationToken { get; init; }

}
