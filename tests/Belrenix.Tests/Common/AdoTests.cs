/*
 * Tests the reader extensions of Belrenix.Common.Ado and how GenericDbCommand becomes Npgsql
 * commands. Reader builds an in-memory reader over the values 1, 2 and 3. Each test can then check
 * both the mapped values and whether the reader ended closed.
 */
using System.Data;
using Belrenix.Common.Ado;
using Npgsql;
using Xunit;

namespace Belrenix.Tests.Common;

public class AdoTests
{
    private static DataTableReader Reader()
    {
        var table = new DataTable();
        table.Columns.Add("n", typeof(int));
        foreach (var n in new[] { 1, 2, 3 }) table.Rows.Add(n);
        return table.CreateDataReader();
    }

    [Fact]
    public void AsEnumerableMapsRowsAndClosesTheReaderHoweverEnumerationEnds()
    {
        // The reader ends closed in every case: when enumeration finishes, when it stops after
        // First, and when the mapper throws.
        var finished = Reader();
        Assert.Equal([1, 2, 3], finished.AsEnumerable(row => row.GetInt32(0)).ToList());
        Assert.True(finished.IsClosed);

        var stopped = Reader();
        Assert.Equal(1, stopped.AsEnumerable(row => row.GetInt32(0)).First());
        Assert.True(stopped.IsClosed);

        var failed = Reader();
        Assert.Throws<InvalidOperationException>(() => failed.AsEnumerable<int>(_ => throw new InvalidOperationException()).ToList());
        Assert.True(failed.IsClosed);
    }

    [Fact]
    public async Task AsAsyncEnumerableMapsRowsWithPlainAndAsyncMappers()
    {
        var plain = Reader();
        Assert.Equal([1, 2, 3], await plain.AsAsyncEnumerable(row => row.GetInt32(0)).ToListAsync());
        Assert.True(plain.IsClosed);

        var awaited = Reader();
        // With the async mapper each value is awaited before it is yielded, so doubling gives 2,
        // 4, 6.
        Assert.Equal([2, 4, 6], await awaited.AsAsyncEnumerable(async row => { await Task.Yield(); return row.GetInt32(0) * 2; }).ToListAsync());
        Assert.True(awaited.IsClosed);
    }

    [Fact]
    public void GenericDbCommandBuildsProviderCommandsWithPositionalParameters()
    {
        // Values become positional parameters in order for $1 and $2, and the null is sent as
        // DBNull.Value.
        IGenericDbCommand generic = new GenericDbCommand("SELECT $1, $2", 5, null);

        var command = generic.ToProviderSpecificCommand<NpgsqlCommand, NpgsqlParameter>();
        var batchCommand = generic.ToProviderSpecificBatchCommand<NpgsqlBatchCommand, NpgsqlParameter>();

        Assert.Equal("SELECT $1, $2", command.CommandText);
        Assert.Equal(new object?[] { 5, DBNull.Value }, command.Parameters.Select(parameter => parameter.Value));
        Assert.Equal(new object?[] { 5, DBNull.Value }, batchCommand.Parameters.Select(parameter => parameter.Value));
        // A null parameter list gives a command with no parameters instead of an exception.
        Assert.Empty(((IGenericDbCommand)new GenericDbCommand("SELECT 1", (IEnumerable<IGenericDbPositionalParameter>?)null))
            .ToProviderSpecificCommand<NpgsqlCommand, NpgsqlParameter>().Parameters);
    }
}
