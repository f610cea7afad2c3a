/*
 * Runs a provider-neutral command and maps every result row into a list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace Belrenix.Common.Ado;

public interface IGenericDbAccessor
{
    Task<IList<T>> ExecReaderCommandAsync<T>(IGenericDbCommand genericCommand,
        Func<IDataReader, T> mapper);
}
