/*
 * Wraps response data with optional lookups, which are applied to the data the first time it is
 * read.
 */
namespace Belrenix.Api.Models;

public class ApiResult<TData>
{
    private readonly TData? _data;
    private bool _lookupsApplied;
    public TData? Data
    {
        get
        {
            // The flag makes later reads skip ApplyLookups, and data that is not an ILookupTarget
            // is returned untouched.
            if (!_lookupsApplied && Lookups != null)
            {
                (_data as ILookupTarget)?.ApplyLookups(Lookups);
                _lookupsApplied = true;
            }

            return _data;
        }
        init => _data = value;
    }
    public Lookups? Lookups { get; init; }
}
