/*
 * Blob operations within a named container: deleting by identifiers, deleting by prefix with an
 * optional regex filter, and fetching strings for a prefix. Both deletes report their outcome as a
 * bool.
 */
namespace Belrenix.Common.Blob;

using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Serilog;

public interface IBlobStoreApiClient
{
    public Task<bool> DeleteById(
        string container,
        IEnumerable<string> identifiers);

    public Task<bool> DeleteByPattern(
        string container,
        string prefix,
        string? regex = null);

    public Task<IEnumerable<string>> GetByPrefix(
        string container,
        string prefix);
}
