/*
 * Extension methods on an Entity Framework Core DbContext that inspect and change a MySQL schema,
 * mark tracked entities for deletion, and keep lookup tables in step with C# enums. Every probe
 * reads information_schema through the context's own connection, opening it if it is closed and
 * leaving it open. When the context has a transaction open, each probe joins it. Each schema
 * change runs through ExecuteSqlAsync after a probe has shown it is still needed, so running the
 * changes again leaves the schema as it is. The permission sync methods build on
 * SyncEnumTableAsync and SyncIdNameTable: the lookup table is filled first, and the stakeholder
 * map rows are written after it.
 */
using System.Data;
using System.Data.Common;
using System.Text;
using Aura.Common.Extensions;
using AuraCloudInterface;
using AuraCloudInterface.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.Extensions.Logging;
using Aura.Common.Interfaces;
using Constants = AuraCloudInterface.Constants;

namespace Aura.Common.Database.Extensions;

public static class DbContextExtensions
{
    /// <summary>
    /// Calls Remove on each non-null item, which marks it Deleted in the change tracker; the rows
    /// are deleted only when the caller saves changes. A null or empty collection returns at once
    /// and is left as it is.
    /// </summary>
    public static void DeleteCollection<T>(this DbContext dbContext, ICollection<T> items)
    {
        if (items == null || items.Count is 0)
        {
            return;
        }
        
        foreach (var item in items)
        {
            //explictly ignore nullable
            if (item is null)
            {
                continue;
            }

            dbContext.Remove(item!);
        }
        
        // Clear runs after the loop because clearing while the foreach is still enumerating would
        // invalidate the enumerator. It also leaves the caller's collection, for example a
        // navigation collection, empty.
        items.Clear();
    }
    
    /// <summary>
    /// Works out the difference with the SyncDataItems extension and marks each item it returns as
    /// Deleted. Nothing is awaited and nothing is saved, so the returned task is already complete
    /// and saving is left to the caller.
    /// </summary>
    public static Task SyncDataItemsAsync<TSrcDataItem, TDstDataItem>(this DbContext db, 
        ICollection<TSrcDataItem>? srcDataItems,
        ICollection<TDstDataItem>? dstDataItems, bool trimValues = false) 
        where TSrcDataItem : IDataKeyValue where TDstDataItem : IDataKeyValue, new()
    {
        var removeDataItems = srcDataItems.SyncDataItems(dstDataItems, trimValues);
        foreach (var item in removeDataItems)
        {
            db.Remove(item);
        }
        
        return Task.CompletedTask;
    }
    
    //https://dev.mysql.com/doc/refman/8.0/en/data-types.html
    //https://dev.mysql.com/doc/refman/8.0/en/integer-types.html
    public static async Task ApplyAuditUpdatesAsync(this DbContext db, string database, string tableName, ILogger logger)
    {
        // Adds the four audit columns in sequence. AddColumnAsync skips any column that already
        // exists, so calling this again on a table that has some or all of them adds only the
        // missing ones.
        await AddColumnAsync(db, database, tableName , "CreatedByLoginId", "INT", logger);
        await AddColumnAsync(db, database, tableName , "CreatedAt", "DateTime", logger);
        await AddColumnAsync(db, database, tableName , "UpdatedByLoginId", "INT", logger);
        await AddColumnAsync(db, database, tableName , "UpdatedAt", "DateTime", logger);
    }

    /// <summary>
    /// Returns true only when func ran and the commit succeeded. With a retrying execution
    /// strategy, EF Core needs a user-started transaction to be opened inside ExecuteAsync so that
    /// the whole block can be replayed, which is why the transaction begins inside the lambda.
    /// </summary>
    public static async Task<bool> ExecuteInTransactionAsync(this DbContext db, Func<Task> func, ILogger logger)
    {
        // Captured by the lambda; it stays false unless the line after CommitAsync is reached.
        var committed = false;
        await db.Database.CreateExecutionStrategy().ExecuteAsync(async () =>
        {
            // Disposing a transaction that was never committed rolls it back, so a failure in func
            // leaves no partial writes.
            await using var transaction = await db.Database.BeginTransactionAsync();

            try
            {
                await func();

                await transaction.CommitAsync();
                
                committed = true;
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown. The caller therefore gets false
                // instead of an exception, and the execution strategy sees the block as successful
                // and does not retry it.
                logger.LogError(ex, "Error executing transaction");
            }

        });

        return committed;
    }

    /// <summary>
    /// Returns false and changes nothing when the column already exists. columnDefinition is
    /// inserted as it is given, so it can carry nullability as well as the type. For example,
    /// database "db", table "T", column "LockedAt" and "DATETIME NULL" produce ALTER TABLE `db`.`T`
    /// followed by ADD COLUMN `LockedAt` DATETIME NULL;.
    /// </summary>
    public static async Task<bool> AddColumnAsync(this DbContext db, string database,  string table, string column, string columnDefinition, ILogger logger)
    {
        if (await db.DoesColumnExistAsync(database, table, column))
        {
            return false;
        }
        
        var sb = new StringBuilder();
        sb.AppendLine($"ALTER TABLE `{database}`.`{table}`");
        sb.AppendLine($"ADD COLUMN `{column}` {columnDefinition};");
            
        // Runs in ExecuteSqlAsync's own transaction unless the context already has one open.
        await db.ExecuteSqlAsync(sb.ToString(), logger);
        return true;
    }

    /// <summary>
    /// Does nothing when an index with this name already exists on the table, and gives no result
    /// either way. columns is inserted as given, for example "LockedAt" or "A, B". unique adds the
    /// UNIQUE keyword and otherwise leaves an empty slot in the statement.
    /// </summary>
    public static async Task AddIndexAsync(this DbContext db,string database,  string table, string index, string columns, bool unique, ILogger logger)
    {
        if (!await db.DoesIndexExistAsync(database, table, index))
        {
            // ALGORITHM=INPLACE and LOCK=NONE ask MySQL to build the index without copying the
            // table and without blocking writes. MySQL rejects the statement instead of falling
            // back when it cannot do that.
            await db.ExecuteSqlAsync($"ALTER TABLE `{database}`.`{table}` ADD {(unique ? "UNIQUE" : "")} INDEX {index}({columns}), ALGORITHM=INPLACE, LOCK=NONE; ", logger);
        }
    }

    /// <summary>
    /// The probe reads REFERENTIAL_CONSTRAINTS, so only foreign keys count as existing. The method
    /// returns true only when it added the key. The key is created with ON DELETE NO ACTION, so
    /// deleting a referenced row is refused while rows still point to it.
    /// </summary>
    public static async Task<bool> AddConstraintAsync(this DbContext db, string database, string table, string constraint, 
        string column, string referencedDatabase, string referencedTable, string referencedColumn, ILogger logger)
    {
        if (!await db.DoesConstraintExistAsync(database, table, constraint))
        {
            await db.ExecuteSqlAsync(@$"
ALTER TABLE `{database}`.`{table}` 
  ADD CONSTRAINT `{constraint}` FOREIGN KEY ({column})
    REFERENCES `{referencedDatabase}`.`{referencedTable}`({referencedColumn}) ON DELETE NO ACTION;", logger);

            return true;
        }
        
        return false;
    }

    /// <summary>
    /// Returns false when no foreign key with this name exists on the table. Otherwise it drops the
    /// key, with LOCK=NONE so other sessions can keep writing during the change.
    /// </summary>
    public static async Task<bool> DropConstraintAsync(this DbContext db, string database,  string table, string constraint, ILogger logger)
    {
        if (!await db.DoesConstraintExistAsync(database, table, constraint))
        {
            return false;
        }
        
        await db.ExecuteSqlAsync($"ALTER TABLE `{database}`.`{table}` DROP FOREIGN KEY `{constraint}`, LOCK=NONE;", logger);
        return true;
    }
    
    /// <summary>
    /// Same pattern as DropConstraintAsync, checked against information_schema.STATISTICS.
    /// </summary>
    public static async Task<bool> DropIndexAsync(this DbContext db, string database,  string table, string index, ILogger logger)
    {
        if (!await db.DoesIndexExistAsync(database, table, index))
        {
            return false;
        }
        
        await db.ExecuteSqlAsync($"ALTER TABLE `{database}`.`{table}` DROP INDEX `{index}`, LOCK=NONE;", logger);
        return true;
    }

    /// <summary>
    /// Returns false when the column is absent. Otherwise it drops the column in place without
    /// locking, and MySQL rejects the statement if it cannot do so.
    /// </summary>
    public static async Task<bool> DropColumnAsync(this DbContext db, string database,  string table, string column, ILogger logger)
    {
        if (!await db.DoesColumnExistAsync(database, table, column))
        {
            return false;
        }
        
        await db.ExecuteSqlAsync($"ALTER TABLE `{database}`.`{table}` DROP COLUMN `{column}`, ALGORITHM=INPLACE, LOCK=NONE;", logger);
        return true;
    }
    
    /// <summary>
    /// Opens the connection when needed and leaves it open. Inside a transaction the context has
    /// open, the command joins it. Otherwise, with inTransaction the command gets its own
    /// transaction on the raw connection, committed on success and rolled back on failure; the
    /// exception is always rethrown after logging.
    /// </summary>
    public static async Task ExecuteSqlAsync(this DbContext db, string sql, ILogger? logger, bool inTransaction = true, 
        int? timeoutSeconds = null)
    {
        // The connection belongs to the context. The command is disposed at the end, but the
        // connection is not closed here.
        var connection = db.Database.GetDbConnection();
        await using var command = connection.CreateCommand();
        command.CommandText = sql;

        if (timeoutSeconds is not null)
        {
            command.CommandTimeout = timeoutSeconds.Value;
        }
        
        if (connection.State != ConnectionState.Open)
        {
            await connection.OpenAsync();
        }

        // Reuses the transaction the context has open, if any, because the command must run on
        // that transaction when one is active on the connection.
        command.Transaction = db.Database.CurrentTransaction?.GetDbTransaction();
        // Clears the flag when a context transaction exists. For example, inTransaction true with
        // an open context transaction becomes false: the command joins that transaction, and
        // committing it is left to its owner.
        inTransaction &= command.Transaction == null;
        if (inTransaction) 
        {
            // This transaction is begun on the raw connection, so it is not registered with the
            // context and CurrentTransaction stays null while it runs.
            var transaction = await connection.BeginTransactionAsync();
            command.Transaction = transaction;
        }
        
        try
        {
            await command.ExecuteNonQueryAsync();
            if (inTransaction)
            {
                await command.Transaction!.CommitAsync();
            }
        }
        catch (Exception ex)
        {
            logger?.LogError(ex, "Error executing command");
            
            if (inTransaction)
            {
                // Undoes whatever the failed statement wrote before the original exception is
                // rethrown below. MySQL commits DDL implicitly, so ALTER, CREATE and DROP
                // statements that already ran are not undone by this.
                await command.Transaction!.RollbackAsync();
            }
            
            throw;
        }
        finally
        {
            if (inTransaction)
            {
                await command.Transaction!.DisposeAsync();
            }
        }
    }

    /// <summary>
    /// Counts rows in information_schema.routines with this schema and name. No ROUTINE_TYPE filter
    /// is applied, so a stored function with the same name also makes the result true.
    /// </summary>
    public static async Task<bool> DoesSprocExistAsync(this DbContext db, string database, string sprocName)
    {
        var connection = db.Database.GetDbConnection();
        var command = connection.CreateCommand();
        // Each probe below sets the context's current transaction on its command, so a probe
        // inside a transaction can run on the connection that transaction holds.
        command.Transaction = db.Database.CurrentTransaction?.GetDbTransaction();
        command.CommandText = @"
SELECT COUNT(*) FROM information_schema.routines 
WHERE ROUTINE_SCHEMA = @database
  AND ROUTINE_NAME = @sprocName";
        
        // Names are bound as parameters rather than spliced into the SQL; the parameter names
        // match the @database and @sprocName placeholders.
        var databaseParam = command.CreateParameter();
        databaseParam.ParameterName = "database";
        databaseParam.Value = database;
        databaseParam.DbType = DbType.AnsiString;
        command.Parameters.Add(databaseParam);
        
        var sprocNameParam = command.CreateParameter();
        sprocNameParam.ParameterName = "sprocName";
        sprocNameParam.Value = sprocName;
        sprocNameParam.DbType = DbType.AnsiString;
        command.Parameters.Add(sprocNameParam);
        
        // Each probe opens the connection only when it is closed and leaves it open afterwards, as
        // ExecuteSqlAsync does.
        if (connection.State != ConnectionState.Open)
        {
            await connection.OpenAsync();
        }

        var result = await command.ExecuteScalarAsync();

        // COUNT(*) comes back as a 64-bit integer. A result of any other type, including null,
        // falls through to false.
        if (result is long count)
        {
            return count > 0;
        }

        return false;
    }

    /// <summary>
    /// Same pattern as DoesSprocExistAsync, checked against information_schema.VIEWS.
    /// </summary>
    public static async Task<bool> DoesViewExistAsync(this DbContext db, string database, string view)
    {
        var connection = db.Database.GetDbConnection();
        var command = connection.CreateCommand();
        command.Transaction = db.Database.CurrentTransaction?.GetDbTransaction();
        command.CommandText = @"
SELECT COUNT(*) FROM information_schema.VIEWS
WHERE 
TABLE_SCHEMA = @database 
AND TABLE_NAME = @view";
        
        var databaseParam = command.CreateParameter();
        databaseParam.ParameterName = "database";
        databaseParam.Value = database;
        databaseParam.DbType = DbType.AnsiString;
        command.Parameters.Add(databaseParam);
    
        var viewParam = command.CreateParameter();
        viewParam.ParameterName = "view";
        viewParam.Value = view;
        viewParam.DbType = DbType.AnsiString;
        command.Parameters.Add(viewParam);
        
        if (connection.State != ConnectionState.Open)
        {
            await connection.OpenAsync();
        }

        var result = await command.ExecuteScalarAsync();

        if (result is long count)
        {
            return count > 0;
        }

        return false;
    }

    /// <summary>
    /// MySQL lists views in information_schema.TABLES as well, so a view with this name also makes
    /// the result true.
    /// </summary>
    public static async Task<bool> DoesTableExistAsync(this DbContext db, string database, string table)
    {
        var connection = db.Database.GetDbConnection();
        var command = connection.CreateCommand();
        command.Transaction = db.Database.CurrentTransaction?.GetDbTransaction();
        command.CommandText = @"
SELECT COUNT(*) FROM information_schema.TABLES 
WHERE 
TABLE_SCHEMA = @database 
AND TABLE_NAME = @table";
        
        var databaseParam = command.CreateParameter();
        databaseParam.ParameterName = "database";
        databaseParam.Value = database;
        databaseParam.DbType = DbType.AnsiString;
        command.Parameters.Add(databaseParam);
    
        var tableParam = command.CreateParameter();
        tableParam.ParameterName = "table";
        tableParam.Value = table;
        tableParam.DbType = DbType.AnsiString;
        command.Parameters.Add(tableParam);
        
        if (connection.State != ConnectionState.Open)
        {
            await connection.OpenAsync();
        }

        var result = await command.ExecuteScalarAsync();

        if (result is long count)
        {
            return count > 0;
        }

        return false;
    }
    
    public static async Task<bool> RenameColumnAsync(this DbContext db, string databaseName, string tableName, string fromColumnName, string toColumnName, ILogger logger)
    {
        // Continues only when the source column exists and the target does not; the second probe
        // runs only if the first is true. If both exist, as after an earlier successful rename,
        // the method returns false and changes nothing, so a rerun does nothing.
        if (!(await db.DoesColumnExistAsync(databaseName, tableName, fromColumnName) &&
              !(await db.DoesColumnExistAsync(databaseName, tableName, toColumnName))))
        {
            return false;
        }

        await db.ExecuteSqlAsync($"ALTER TABLE `{databaseName}`.`{tableName}` RENAME COLUMN `{fromColumnName}` TO `{toColumnName}`;", logger);
        return true;
    }

    /// <summary>
    /// Used as the guard by AddColumnAsync, DropColumnAsync and RenameColumnAsync. It returns true
    /// when exactly this schema, table and column combination has a row.
    /// </summary>
    public static async Task<bool> DoesColumnExistAsync(this DbContext db, string database,  string table, string column)
    {
        var connection = db.Database.GetDbConnection();
        var command = connection.CreateCommand();
        command.Transaction = db.Database.CurrentTransaction?.GetDbTransaction();
        command.CommandText = @"
SELECT COUNT(*) FROM information_schema.COLUMNS 
WHERE 
TABLE_SCHEMA = @database 
AND TABLE_NAME = @table 
AND COLUMN_NAME = @column";
        
        var databaseParam = command.CreateParameter();
        databaseParam.ParameterName = "database";
        databaseParam.Value = database;
        databaseParam.DbType = DbType.AnsiString;
        command.Parameters.Add(databaseParam);

        var tableParam = command.CreateParameter();
        tableParam.ParameterName = "table";
        tableParam.Value = table;
        tableParam.DbType = DbType.AnsiString;
        command.Parameters.Add(tableParam);

        var columnParam = command.CreateParameter();
        columnParam.ParameterName = "column";
        columnParam.Value = column;
        columnParam.DbType = DbType.AnsiString;
        command.Parameters.Add(columnParam);
        
        if (connection.State != ConnectionState.Open)
        {
            await connection.OpenAsync();
        }

        var result = await command.ExecuteScalarAsync();

        if( result is long count)
        {
            return count > 0;
        }

        return false;
    }

    /// <summary>
    /// Reads CHARACTER_MAXIMUM_LENGTH for the column. It returns -1 when the column does not exist,
    /// and when the value is null, as it is for non-character columns.
    /// </summary>
    public static async Task<int> GetColumnLengthAsync(this DbContext db, string database,  string table, string column)
    {
        var connection = db.Database.GetDbConnection();
        var command = connection.CreateCommand();
        command.Transaction = db.Database.CurrentTransaction?.GetDbTransaction();
        command.CommandText = @"
SELECT CHARACTER_MAXIMUM_LENGTH FROM information_schema.COLUMNS 
WHERE 
TABLE_SCHEMA = @database 
AND TABLE_NAME = @table 
AND COLUMN_NAME = @column";
        
        var databaseParam = command.CreateParameter();
        databaseParam.ParameterName = "database";
        databaseParam.Value = database;
        databaseParam.DbType = DbType.AnsiString;
        command.Parameters.Add(databaseParam);

        var tableParam = command.CreateParameter();
        tableParam.ParameterName = "table";
        tableParam.Value = table;
        tableParam.DbType = DbType.AnsiString;
        command.Parameters.Add(tableParam);

        var columnParam = command.CreateParameter();
        columnParam.ParameterName = "column";
        columnParam.Value = column;
        columnParam.DbType = DbType.AnsiString;
        command.Parameters.Add(columnParam);
        
        if (connection.State != ConnectionState.Open)
        {
            await connection.OpenAsync();
        }

        var result = await command.ExecuteScalarAsync();

        // The value may arrive as any of several integer types, so each is tested in turn. A
        // length above int.MaxValue makes Convert.ToInt32 throw OverflowException instead of
        // returning.
        if( result is long count)
        {
            return Convert.ToInt32(count);
        }
        
        if( result is ulong countUlong)
        {
            return Convert.ToInt32(countUlong);
        }
        
        if( result is int countInt)
        {
            return countInt;
        }
        
        if( result is uint countUint)
        {
            return Convert.ToInt32(countUint);
        }

        return -1;
    }
   
    /// <summary>
    /// Returns the full COLUMN_TYPE text, for example varchar(100), or null when no row matches or
    /// the value is not a string.
    /// </summary>
    public static async Task<string?> GetColumnTypeAsync(this DbContext db, string database,  string table, string column)
    {
        var connection = db.Database.GetDbConnection();
        var command = connection.CreateCommand();
        command.Transaction = db.Database.CurrentTransaction?.GetDbTransaction();
        command.CommandText = @"
SELECT COLUMN_TYPE FROM information_schema.COLUMNS 
WHERE 
TABLE_SCHEMA = @database 
AND TABLE_NAME = @table 
AND COLUMN_NAME = @column";
        
        var databaseParam = command.CreateParameter();
        databaseParam.ParameterName = "database";
        databaseParam.Value = database;
        databaseParam.DbType = DbType.AnsiString;
        command.Parameters.Add(databaseParam);

        var tableParam = command.CreateParameter();
        tableParam.ParameterName = "table";
        tableParam.Value = table;
        tableParam.DbType = DbType.AnsiString;
        command.Parameters.Add(tableParam);

        var columnParam = command.CreateParameter();
        columnParam.ParameterName = "column";
        columnParam.Value = column;
        columnParam.DbType = DbType.AnsiString;
        command.Parameters.Add(columnParam);
        
        if (connection.State != ConnectionState.Open)
        {
            await connection.OpenAsync();
        }

        var result = await command.ExecuteScalarAsync();

        if( result is string val)
        {
            return val;
        }

        return null;
    }

    /// <summary>
    /// Returns false both for a column declared NOT NULL and for a column that does not exist, so
    /// callers cannot tell the two cases apart from the result.
    /// </summary>
    public static async Task<bool> IsColumnNullableAsync(this DbContext db, string database, string table, string column)
    {
        var connection = db.Database.GetDbConnection();
        var command = connection.CreateCommand();
        command.Transaction = db.Database.CurrentTransaction?.GetDbTransaction();
        command.CommandText = @"
SELECT COUNT(*) FROM information_schema.COLUMNS 
WHERE 
TABLE_SCHEMA = @database 
AND TABLE_NAME = @table 
AND COLUMN_NAME = @column
AND IS_NULLABLE = 'YES'";
        
        var databaseParam = command.CreateParameter();
        databaseParam.ParameterName = "database";
        databaseParam.Value = database;
        databaseParam.DbType = DbType.AnsiString;
        command.Parameters.Add(databaseParam);

        var tableParam = command.CreateParameter();
        tableParam.ParameterName = "table";
        tableParam.Value = table;
        tableParam.DbType = DbType.AnsiString;
        command.Parameters.Add(tableParam);
    
        var columnParam = command.CreateParameter();
        columnParam.ParameterName = "column";
        columnParam.Value = column;
        columnParam.DbType = DbType.AnsiString;
        command.Parameters.Add(columnParam);
        
        if (connection.State != ConnectionState.Open)
        {
            await connection.OpenAsync();
        }

        var result = await command.ExecuteScalarAsync();

        if (result is long count)
        {
            return count > 0;
        }

        return false;
    }

    /// <summary>
    /// Matches on schema and constraint name only, with no table filter. A CHECK constraint with
    /// this name on any table in the schema counts.
    /// </summary>
    public static async Task<bool> DoesCheckConstraintExistAsync(this DbContext db, string database, string constraint)
    {
        var connection = db.Database.GetDbConnection();
        var command = connection.CreateCommand();
        command.Transaction = db.Database.CurrentTransaction?.GetDbTransaction();
        command.CommandText = @"SELECT COUNT(*) 
FROM information_schema.TABLE_CONSTRAINTS
WHERE CONSTRAINT_SCHEMA = @database
  AND CONSTRAINT_NAME = @constraint
  AND CONSTRAINT_TYPE = 'CHECK'";
        
        var databaseParam = command.CreateParameter();
        databaseParam.ParameterName = "database";
        databaseParam.Value = database;
        databaseParam.DbType = DbType.AnsiString;
        command.Parameters.Add(databaseParam);
        
        var constraintParam = command.CreateParameter();
        constraintParam.ParameterName = "constraint";
        constraintParam.Value = constraint;
        constraintParam.DbType = DbType.AnsiString;
        command.Parameters.Add(constraintParam);
        
        if (connection.State != ConnectionState.Open)
        {
            await connection.OpenAsync();
        }

        var result = await command.ExecuteScalarAsync();

        if (result is long count)
        {
            return count > 0;
        }

        return false;
    }

    /// <summary>
    /// Only foreign keys are found, because REFERENTIAL_CONSTRAINTS holds no other constraint
    /// kinds. This is the guard for AddConstraintAsync and DropConstraintAsync.
    /// </summary>
    public static async Task<bool> DoesConstraintExistAsync(this DbContext db, string database, string table, 
        string constraint)
    {
        var connection = db.Database.GetDbConnection();
        var command = connection.CreateCommand();
        command.Transaction = db.Database.CurrentTransaction?.GetDbTransaction();
        command.CommandText = @"
SELECT COUNT(*) FROM information_schema.REFERENTIAL_CONSTRAINTS
WHERE CONSTRAINT_SCHEMA = @database
AND TABLE_NAME = @table
AND CONSTRAINT_NAME = @constraint";
        
        var databaseParam = command.CreateParameter();
        databaseParam.ParameterName = "database";
        databaseParam.Value = database;
        databaseParam.DbType = DbType.AnsiString;
        command.Parameters.Add(databaseParam);
        
        var tableParam = command.CreateParameter();
        tableParam.ParameterName = "table";
        tableParam.Value = table;
        tableParam.DbType = DbType.AnsiString;
        command.Parameters.Add(tableParam);
        
        var constraintParam = command.CreateParameter();
        constraintParam.ParameterName = "constraint";
        constraintParam.Value = constraint;
        constraintParam.DbType = DbType.AnsiString;
        command.Parameters.Add(constraintParam);
        
        if (connection.State != ConnectionState.Open)
        {
            await connection.OpenAsync();
        }

        var result = await command.ExecuteScalarAsync();

        if (result is long count)
        {
            return count > 0;
        }

        return false;
    }

    /// <summary>
    /// STATISTICS holds one row per column of an index, so a two-column index gives a count of 2.
    /// The &gt; 0 test covers both single and composite indexes.
    /// </summary>
    public static async Task<bool> DoesIndexExistAsync(this DbContext db, string database, string table, string index)
    {
        var connection = db.Database.GetDbConnection();
        var command = connection.CreateCommand();
        command.Transaction = db.Database.CurrentTransaction?.GetDbTransaction();
        command.CommandText = @"SELECT COUNT(*) FROM information_schema.STATISTICS
WHERE table_schema = @database AND table_name = @table AND index_name = @index";
        
        var databaseParam = command.CreateParameter();
        databaseParam.ParameterName = "database";
        databaseParam.Value = database;
        databaseParam.DbType = DbType.AnsiString;
        command.Parameters.Add(databaseParam);
        
        var tableParam = command.CreateParameter();
        tableParam.ParameterName = "table";
        tableParam.Value = table;
        tableParam.DbType = DbType.AnsiString;
        command.Parameters.Add(tableParam);
        
        var indexParam = command.CreateParameter();
        indexParam.ParameterName = "index";
        indexParam.Value = index;
        indexParam.DbType = DbType.AnsiString;
        command.Parameters.Add(indexParam);
        
        if (connection.State != ConnectionState.Open)
        {
            await connection.OpenAsync();
        }

        var result = await command.ExecuteScalarAsync();

        if (result is long count)
        {
            return count > 0;
        }

        return false;
    }

    /// <summary>
    /// COLLATION_NAME is null for columns that are not character columns, so those columns give
    /// null, the same as a missing column.
    /// </summary>
    public static async Task<string?> GetColumnCollationAsync(this DbContext db, string database, string table, string column)
    {
        var connection = db.Database.GetDbConnection();
        var command = connection.CreateCommand();
        command.Transaction = db.Database.CurrentTransaction?.GetDbTransaction();
        command.CommandText = @"
SELECT COLLATION_NAME 
FROM INFORMATION_SCHEMA.COLUMNS
WHERE TABLE_SCHEMA = @database AND TABLE_NAME = @table AND COLUMN_NAME = @column;";
        
        var databaseParam = command.CreateParameter();
        databaseParam.ParameterName = "database";
        databaseParam.Value = database;
        databaseParam.DbType = DbType.AnsiString;
        command.Parameters.Add(databaseParam);

        var tableParam = command.CreateParameter();
        tableParam.ParameterName = "table";
        tableParam.Value = table;
        tableParam.DbType = DbType.AnsiString;
        command.Parameters.Add(tableParam);

        var columnParam = command.CreateParameter();
        columnParam.ParameterName = "column";
        columnParam.Value = column;
        columnParam.DbType = DbType.AnsiString;
        command.Parameters.Add(columnParam);
        
        if (connection.State != ConnectionState.Open)
        {
            await connection.OpenAsync();
        }

        var result = await command.ExecuteScalarAsync();

        if( result is string val)
        {
            return val;
        }

        return null;
    }

    /// <summary>
    /// Uses LIKE because EXTRA can hold more than one attribute, and the text auto_increment may
    /// appear beside others.
    /// </summary>
    public static async Task<bool> DoesColumnAutoIncrementAsync(this DbContext db, string database, string table, string column)
    {
        var connection = db.Database.GetDbConnection();
        var command = connection.CreateCommand();
        command.Transaction = db.Database.CurrentTransaction?.GetDbTransaction();
        command.CommandText = @"
SELECT COUNT(*)
FROM INFORMATION_SCHEMA.COLUMNS
WHERE TABLE_SCHEMA = @database
    AND TABLE_NAME = @table
    AND COLUMN_NAME = @column
    AND EXTRA like '%auto_increment%';";
        
        var databaseParam = command.CreateParameter();
        databaseParam.ParameterName = "database";
        databaseParam.Value = database;
        databaseParam.DbType = DbType.AnsiString;
        command.Parameters.Add(databaseParam);

        var tableParam = command.CreateParameter();
        tableParam.ParameterName = "table";
        tableParam.Value = table;
        tableParam.DbType = DbType.AnsiString;
        command.Parameters.Add(tableParam);

        var columnParam = command.CreateParameter();
        columnParam.ParameterName = "column";
        columnParam.Value = column;
        columnParam.DbType = DbType.AnsiString;
        command.Parameters.Add(columnParam);
        
        if (connection.State != ConnectionState.Open)
        {
            await connection.OpenAsync();
        }

        var result = await command.ExecuteScalarAsync();

        if( result is long count)
        {
            return count > 0;
        }

        return false;
    }

    /// <summary>
    /// IF EXISTS makes the call do nothing when the table is absent, so it never fails just because
    /// the table is already gone.
    /// </summary>
    public static async Task DropTableAsync(this DbContext db, string database, string table, ILogger logger)
    {
        await db.ExecuteSqlAsync($"DROP TABLE IF EXISTS `{database}`.`{table}`;", logger);
    }
    
    /// <summary>
    /// Maps each enum member's numeric value to its GetDescription text, then upserts the pairs
    /// into the table. Two enum members with the same numeric value would make ToDictionary throw
    /// on the duplicate key.
    /// </summary>
    public static Task SyncEnumTableAsync(this DbContext db, string database, string table, Type enumType, ILogger logger)
    {
        var items = Enum.GetValues(enumType).Cast<Enum>().ToDictionary(Convert.ToInt32, element => element.GetDescription());
        
        return db.SyncIdNameTable(database, table, items, logger);
    }

    /// <summary>
    /// Removes map rows for permission ids that are no longer in the enum. It then syncs the
    /// PortalPermission lookup table and upserts every permission-stakeholder pair. The deletes run
    /// first, so no map row is left pointing at an id the enum sync removes.
    /// </summary>
    public static async Task SyncPortalPermissionsAsync(this DbContext db, string databaseName, ILogger logger)
    {
        var validPortalPermissionIds = ((Constants.PortalPermission[])Enum.GetValues(typeof(Constants.PortalPermission)))
            .Select(x => (int)x).ToCommaString();

        // The deletes run only when the id list is non-empty, because an empty NOT IN () list is
        // not valid SQL.
        if (!string.IsNullOrEmpty(validPortalPermissionIds))
        {
            await db.ExecuteSqlAsync(@$"DELETE FROM aura_cloud_auth.PortalUserPortalPermissionMap WHERE PortalPermissionId NOT IN ({validPortalPermissionIds});
DELETE FROM aura_cloud_auth.PortalPermissionStakeholderMap WHERE PortalPermissionId NOT IN ({validPortalPermissionIds});
DELETE FROM aura_cloud_auth.PortalPermissionRoleMap WHERE PortalPermissionId NOT IN ({validPortalPermissionIds});", logger);
        }
        
        await db.SyncEnumTableAsync(databaseName, "PortalPermission", typeof(Constants.PortalPermission), logger);

        var sb = new StringBuilder();
        foreach (Constants.PortalPermission permission in Enum.GetValues(typeof(Constants.PortalPermission)))
        {
            // A permission with no stakeholders stops the whole sync with an exception. By then
            // the deletes and the enum table sync have already run, but no pairs have been
            // inserted.
            var permissionStakeholders = permission.GetStakeholders();
            if (permissionStakeholders is null || permissionStakeholders.Count == 0)
            {
                throw new Exception("No stakeholders found for portal permission " + permission.GetDescription());
            }
            
            foreach (var stakeholder in permissionStakeholders)
            {
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }
                // Builds one VALUES list for all permissions. For example, permission 3 with
                // stakeholders 1 and 2 adds (3, 1), (3, 2), separated from earlier pairs by a
                // comma.
                sb.Append($"({(int)permission}, {(int)stakeholder})");
            }
        }

        // The update clause assigns the key column its own value, so pairs that already exist are
        // kept and cause no duplicate-key error. Unlike SyncPosPermissionsAsync, pairs whose
        // stakeholder is no longer listed for a permission are left in place.
        await db.ExecuteSqlAsync(@$"INSERT INTO aura_cloud_auth.PortalPermissionStakeholderMap(PortalPermissionId, StakeholderId) 
VALUES {sb}
ON DUPLICATE KEY UPDATE PortalPermissionId = VALUES(PortalPermissionId);", logger);
    }

    /// <summary>
    /// Syncs the PosPermission lookup table first. Then, for each permission in turn, it inserts
    /// that permission's stakeholder pairs and deletes the map rows for stakeholders no longer
    /// listed for it. Map rows for permission ids missing from the enum are not removed here.
    /// </summary>
    public static async Task SyncPosPermissionsAsync(this DbContext db, string databaseName, ILogger logger)
    {
        await db.SyncEnumTableAsync(databaseName, "PosPermission", typeof(Constants.PosPermission), logger);
        
        var permissions = (Constants.PosPermission[])Enum.GetValues(typeof(Constants.PosPermission));
        foreach (var permission in permissions)
        {
            var permissionStakeholders = permission.GetStakeholders();
            if (permissionStakeholders is null || permissionStakeholders.Count == 0)
            {
                throw new Exception("No stakeholders found for POS permission " + permission.GetDescription());
            }

            // For example, permission 5 with stakeholders 1 and 4 sends VALUES (5, 1), (5, 4).
            // Existing pairs are kept through the self-assigning update.
            await db.ExecuteSqlAsync("INSERT INTO aura_cloud_auth.PosPermissionStakeholderMap(PosPermissionId, StakeholderId) VALUES " +
            permissionStakeholders.Select(x => $"({(int)permission}, {(int)x})").ToCommaString() + " ON DUPLICATE KEY UPDATE PosPermissionId=PosPermissionId;", logger);
            
            // Runs after the insert, so the permission keeps its current stakeholders and loses
            // only the ones dropped from its list. With the example above, rows for permission 5
            // and any stakeholder other than 1 or 4 are deleted.
            await db.ExecuteSqlAsync($"DELETE FROM aura_cloud_auth.PosPermissionStakeholderMap WHERE PosPermissionId = {(int)permission} AND StakeholderId NOT IN ({permissionStakeholders.Select(x => (int)x).ToCommaString()});", logger);
            
        }
    }
    
    /// <summary>
    /// Returns false without changes when the table, or a view with the same name, already exists.
    /// Otherwise it creates an Id/Name table with a primary key on Id and a unique index on Name.
    /// For example, table PosPermission gets the index UK_PosPermission_Name.
    /// </summary>
    public static async Task<bool> CreateIdNameTable(this DbContext db, string database, string table, ILogger logger, int nameLength = 100, bool autoIncPk = false)
    {
        if (await db.DoesTableExistAsync(database, table))
        {
            return false;
        }

        // An empty string leaves Id without AUTO_INCREMENT, so callers must supply every Id value
        // themselves.
        var autoInc = autoIncPk ? "AUTO_INCREMENT" : "";

        await db.ExecuteSqlAsync(@$"CREATE TABLE `{database}`.`{table}` (
  Id int NOT NULL {autoInc},
  Name varchar({nameLength}) NOT NULL,
  PRIMARY KEY (Id)
)
ENGINE = INNODB,
CHARACTER SET utf8mb4,
COLLATE utf8mb4_0900_ai_ci;

ALTER TABLE `{database}`.`{table}`
ADD UNIQUE INDEX UK_{table}_Name (Name);", logger);
        
        return true;
    }

    /// <summary>
    /// Makes the table's rows match items exactly: names are inserted or updated by Id, and Ids not
    /// in items are deleted. An empty dictionary returns before anything is created or deleted.
    /// </summary>
    public static async Task SyncIdNameTable(this DbContext db, string database, string table, IDictionary<int, string> items, ILogger logger)
    {
        if (items.Count == 0)
        {
            return;
        }

        // A missing table is created with the defaults: names up to 100 characters and no
        // auto-increment.
        if (!await db.DoesTableExistAsync(database, table))
        {
            await db.CreateIdNameTable(database, table, logger);
        }
        
        var sb = new StringBuilder();
        foreach (var kvp in items)
        {
            // Only the first row has no UNION before it.
            if (!string.IsNullOrEmpty(sb.ToString()))
            {
                sb.AppendLine("UNION");
            }
            // Single quotes in a name are doubled so the literal stays intact. For example, {1:
            // "Read", 2: "Can't edit"} gives SELECT 1 AS Id, 'Read' AS Name, then UNION, then
            // SELECT 2 AS Id, 'Can''t edit' AS Name.
            sb.AppendLine($"SELECT {kvp.Key} AS Id, '{kvp.Value?.Replace("'", "''")}' AS Name");
        }

        // Both statements go in one command and one transaction: the upsert first, then the delete
        // of Ids that are not in items. Because Name has a unique index, two Ids with the same
        // name make the insert fail.
        await db.ExecuteSqlAsync($@"INSERT INTO `{database}`.`{table}`(Id, Name)
              SELECT d.Id, d.Name
              FROM
              (
                {sb}
              ) d
              ON DUPLICATE KEY UPDATE `{table}`.Name = d.Name;

              DELETE FROM `{database}`.`{table}` WHERE NOT Id IN ({items.Select(x => x.Key).ToCommaString()});", logger);

    }

    /// <summary>
    /// Adds three nullable locking columns and a non-unique index on LockedAt. Each step checks
    /// first, so calling this again adds only what is missing. For example, table Order gets the
    /// index IDX_Order_LockedAt.
    /// </summary>
    public static async Task AddLockingColumnsAsync(this DbContext db,  string database, string tableName, ILogger logger)
    {
        await db.AddColumnAsync(database, tableName, "LockedAt", "DATETIME NULL", logger);
        await db.AddColumnAsync(database,tableName, "LockedByUserId", "INT NULL", logger);
        await db.AddColumnAsync(database,tableName, "RequestReference", "VARCHAR(250) NULL", logger);

        await db.AddIndexAsync(database, tableName, "IDX_" + tableName + "_LockedAt", "LockedAt", false, logger);
        
    }    
}
