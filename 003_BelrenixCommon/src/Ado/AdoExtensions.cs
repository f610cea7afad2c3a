/*
 * Turns an open data reader into a lazy sequence of mapped rows, either synchronously or
 * asynchronously, and closes the reader once enumeration ends, whether the loop finishes, the
 * caller stops early or a mapper throws.
 */
namespace Belrenix.Common.Ado;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading.Tasks;

public static class AdoExtensions
{
    // Converts a DataReader into an IEnumerable of mapped objects
    // and closes the reader when done to allow reuse of the connection if available.
    public static IEnumerable<T> AsEnumerable<T>(this IDataReader dataReader, Func<IDataReader, T> mapper)
    {
        try {
            while (dataReader.Read()) {
                yield return mapper(dataReader);
            }
        }
        finally {
            // This also runs when a foreach breaks and disposes the enumerator; a sequence that is
            // never enumerated never runs its body, so it never closes the reader.
            dataReader.Close();
        }
    }

    public static async IAsyncEnumerable<T> AsAsyncEnumerable<T>(this DbDataReader dataReader, Func<DbDataReader, T> mapper)
    {
        try {
            while (await dataReader.ReadAsync()) {
                yield return mapper(dataReader);
            }
        }
        finally {
            await dataReader.CloseAsync();
        }
    }

    /// <summary>
    /// Each mapper task is awaited before the next ReadAsync, so the reader is never advanced while
    /// a mapper still uses the current row.
    /// </summary>
    public static async IAsyncEnumerable<T> AsAsyncEnumerable<T>(this DbDataReader dataReader, Func<DbDataReader, Task<T>> mapper)
    {
        try {
            while (await dataReader.ReadAsync()) {
                yield return await mapper(dataReader);
            }
        }
        finally {
            await dataReader.CloseAsync();
        }
    }
}
