/*
 * Repeats the patching and transaction checks for the Aura.Database.Common namespace and adds one
 * more check: a patch value checked against an integer-collection property. Each test builds what
 * it needs, and the transaction test uses an in-memory SQLite database held open by its own
 * connection.
 */
using Aura.Database.Common.Extensions;
using Aura.Database.Common.Patching;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging.Abstractions;

namespace Aura.Tests.Libraries;

public class DatabaseCommonTests
{
    private class Item { public int Id { get; set; } public string Name { get; set; } public IEnumerable<int> Ids { get; set; } }

    /// <summary>
    /// Builds a patch over an empty queryable with exactly one property set, enough to exercise
    /// construction and validation.
    /// </summary>
    private static PatchBuilder<Item, Item> Patch(string name, object value) =>
        new(new List<Item>().AsQueryable(), new Dictionary<string, object> { [name] = value });

    [Fact]
    public void PatchAcceptsNullForAStringAndChecksAnIntegerCollection()
    {
        Patch("Name", null);
        // The value is given as a List<object> of ints rather than an IEnumerable<int>. Since 1
        // and 2 both fail id > 5, ValidateIfPresent must throw ArgumentException.
        Assert.Throws<ArgumentException>(() => Patch("Ids", new List<object> { 1, 2 }).ValidateIfPresent(x => x.Ids, ids => ids.All(id => id > 5)));
    }

    [Fact]
    public async Task SqlInsideATransactionJoinsItAndAFailedOneIsRolledBack()
    {
        using var connection = new SqliteConnection("Data Source=:memory:");
        // The connection stays open for the whole test, because closing it would discard the
        // in-memory database that the context and the final command share.
        connection.Open();
        using var db = new DbContext(new DbContextOptionsBuilder().UseSqlite(connection).Options);
        await db.ExecuteSqlAsync("CREATE TABLE t (x INT)", null);

        // The insert runs through the same context inside the action, so its rollback shows that
        // the SQL joined the transaction.
        Assert.False(await db.ExecuteInTransactionAsync(async () =>
        {
            await db.ExecuteSqlAsync("INSERT INTO t VALUES (1)", null);
            throw new InvalidOperationException("declined");
        }, NullLogger.Instance));
        Assert.True(await db.ExecuteInTransactionAsync(() => db.ExecuteSqlAsync("INSERT INTO t VALUES (2)", null), NullLogger.Instance));
        // A sum of 2 means the failed insert was undone and only the second one committed.
        Assert.Equal(2L, new SqliteCommand("SELECT SUM(x) FROM t", connection).ExecuteScalar());
    }
}
