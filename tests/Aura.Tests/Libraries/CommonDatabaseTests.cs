/*
 * Checks two Aura.Common.Database helpers. PatchBuilder must accept a null value for a string
 * property. ExecuteInTransactionAsync must roll back a failing action and commit a later one, run
 * against an in-memory SQLite database.
 */
using Aura.Common.Database.Extensions;
using Aura.Common.Database.Patching;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging.Abstractions;

namespace Aura.Tests.Libraries;

public class CommonDatabaseTests
{
    private class Item { public int Id { get; set; } public string Name { get; set; } }

    [Fact]
    public void PatchAcceptsNullForAStringProperty()
    {
        // The test passes as long as the constructor does not throw on the null value.
        new PatchBuilder<Item, Item>(new List<Item>().AsQueryable(), new Dictionary<string, object> { ["Name"] = null });
    }

    [Fact]
    public async Task FailedTransactionIsRolledBackAndTheNextOneCommits()
    {
        using var connection = new SqliteConnection("Data Source=:memory:");
        // An in-memory SQLite database exists only while its connection is open. Opening it here
        // and handing the same connection to UseSqlite lets the context and the raw command at the
        // end share one database.
        connection.Open();
        using var db = new DbContext(new DbContextOptionsBuilder().UseSqlite(connection).Options);
        await db.ExecuteSqlAsync("CREATE TABLE t (x INT)", null);

        // The action throws after inserting 1, so the helper must return false and roll that
        // insert back.
        Assert.False(await db.ExecuteInTransactionAsync(async () =>
        {
            await db.ExecuteSqlAsync("INSERT INTO t VALUES (1)", null);
            throw new InvalidOperationException("declined");
        }, NullLogger.Instance));
        Assert.True(await db.ExecuteInTransactionAsync(() => db.ExecuteSqlAsync("INSERT INTO t VALUES (2)", null), NullLogger.Instance));
        // SQLite returns SUM over INT as a long. A result of 2 shows only the second insert
        // committed; had the rollback failed, the sum would be 3.
        Assert.Equal(2L, new SqliteCommand("SELECT SUM(x) FROM t", connection).ExecuteScalar());
    }
}
