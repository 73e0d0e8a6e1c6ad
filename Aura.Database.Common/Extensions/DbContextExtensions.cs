using System.Data;
using System.Data.Common;
using System.Text;
using Aura.Common.Extensions;
using AuraCloudInterface.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.Extensions.Logging;
using Aura.Common.Interfaces;
using AuraCloudInterface.Constants;
using System;
using System.Collections.Generic;
using MySqlConnector;
using System.Linq;
using System.Threading.Tasks;

namespace Aura.Database.Common.Extensions;

public static class DbContextExtensions
{
    /// <summary>
    /// Marks each non-null item for deletion in the context and then empties the collection. Null
    /// or empty input does nothing. Rows are only removed from the database when SaveChanges is
    /// called.
    /// </summary>
    public static void DeleteCollection<T>(this DbContext dbContext, ICollection<T>? items)
    {
        if ((items == null) || (items.Count == 0))
        {
            return;
        }

        foreach (var item in items)
        {
            if (item != null)
            {
                dbContext.Remove(item);
            }
        }

        // Clearing after the loop keeps the foreach from modifying the collection while it is
        // being enumerated.
        items.Clear();
    }

    /// <summary>
    /// Only the items returned by SyncDataItems are marked for deletion here. The method does its
    /// work synchronously and returns a completed task.
    /// </summary>
    public static Task SyncDataItemsAsync<TSrcDataItem, TDstDataItem>(this DbContext db, ICollection<TSrcDataItem> srcDataItems, ICollection<TDstDataItem> dstDataItems, bool trimValues = false)
        where TSrcDataItem : IDataKeyValue
        where TDstDataItem : IDataKeyValue, new()
    {
        var itemsToDelete = srcDataItems.SyncDataItems(dstDataItems, trimValues);
        foreach (var itemToDelete in itemsToDelete)
        {
            db.Remove(itemToDelete);
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// Adds the four audit columns. Each one is skipped if it already exists, so running this again
    /// changes nothing.
    /// </summary>
    public static async Task ApplyAuditUpdatesAsync(this DbContext db, string database, string tableName, ILogger logger)
    {
        await db.AddColumnAsync(database, tableName, "CreatedByLoginId", "INT", logger: logger);
        await db.AddColumnAsync(database, tableName, "CreatedAt", "DateTime", logger: logger);
        await db.AddColumnAsync(database, tableName, "UpdatedByLoginId", "INT", logger: logger);
        await db.AddColumnAsync(database, tableName, "UpdatedAt", "DateTime", logger: logger);
    }

    /// <summary>
    /// Executes a given function within a database transaction.
    /// </summary>
    /// <param name="db">The database context.</param>
    /// <param name="func">The function to be executed within the transaction.</param>
    /// <param name="logger">The logger.</param>
    /// <returns>Returns a task with a boolean value indicating whether the transaction was committed (true) or not (false).</returns>
    public static async Task<bool> ExecuteInTransactionAsync(this DbContext db, Func<Task> func, ILogger logger)
    {
        // Set to true only after the commit succeeds. Any exception inside func or the commit is
        // logged and swallowed, and the method then returns false.
        var result = false;
        // Get the execution strategy
        var strategy = db.Database.CreateExecutionStrategy();

        // The transaction is started inside the execution strategy's delegate so that a retrying
        // strategy can replay the whole unit of work. A retry runs func again from the start.
        await strategy.ExecuteAsync(async () =>
        {
            // Begin a transaction inside the execution strategy
            await using var transaction = await db.Database.BeginTransactionAsync();
            try
            {
                // Statements run through ExecuteSqlAsync join this transaction.
                await func.Invoke();

                // Perform the transaction
                await transaction.CommitAsync();
                result = true;
            }
            catch (Exception e)
            {
                // Log the exception, handle appropriately
                logger.LogError(e, "Error executing transaction");
            }
        });

        return result;
    }

    /// <summary>
    /// Adds a new column to the specified table in the database.
    /// </summary>
    /// <param name="db">The DbContext object representing the database connection.</param>
    /// <param name="database">The name of the database containing the table.</param>
    /// <param name="table">The name of the table to add the column to.</param>
    /// <param name="column">The name of the column to be added.</param>
    /// <param name="columnDefinition">The data type and constraints for the new column.</param>
    /// <param name="logger">The logger object used for logging.</param>
    /// <returns>True if the column was added successfully, false if the column already exists.</returns>
    public static async Task<bool> AddColumnAsync(this DbContext db, string database, string table, string column, string columnDefinition, ILogger logger)
    {
        // Returns false without altering anything when the column is already present. This makes
        // the call safe to repeat.
        if (await db.DoesColumnExistAsync(database, table, column))
        {
            return false;
        }

        var sqlScript = new StringBuilder();
        // Names are wrapped in backticks but not escaped. columnDefinition is inserted as raw SQL.
        sqlScript.AppendLine($"ALTER TABLE `{database}`.`{table}`");
        sqlScript.AppendLine($"ADD COLUMN `{column}` {columnDefinition};");

        await db.ExecuteSqlAsync(sqlScript.ToString(), logger);

        return true;
    }

    /// <summary>
    /// Adds an index to the specified table in the database.
    /// </summary>
    /// <param name="db">The DbContext to add the index on.</param>
    /// <param name="database">The name of the database.</param>
    /// <param name="table">The name of the table.</param>
    /// <param name="index">The name of the index.</param>
    /// <param name="columns">The columns to be included in the index.</param>
    /// <param name="unique">A boolean value indicating whether the index is unique.</param>
    /// <param name="logger">The logger instance.</param>
    public static async Task AddIndexAsync(this DbContext db, string database, string table, string index, string columns, bool unique, ILogger logger)
    {
        if (!await db.DoesIndexExistAsync(database, table, index))
        {
            // ALGORITHM=INPLACE and LOCK=NONE make MySQL raise an error instead of falling back to
            // a copying or locking ALTER. The error is then rethrown from ExecuteSqlAsync. The
            // columns text is inserted exactly as passed, for example "LockedAt" or "A, B".
            await db.ExecuteSqlAsync($"ALTER TABLE `{database}`.`{table}` ADD {(unique ? "UNIQUE" : "")} INDEX {index}({columns}), ALGORITHM=INPLACE, LOCK=NONE; ", logger);
        }
    }

    /// <summary>
    /// Adds a constraint to a table in the database if it doesn't already exist.
    /// </summary>
    /// <param name="db">The DbContext object representing the database connection.</param>
    /// <param name="database">The name of the database.</param>
    /// <param name="table">The name of the table.</param>
    /// <param name="constraint">The name of the constraint.</param>
    /// <param name="column">The name of the column to apply the constraint to.</param>
    /// <param name="referencedDatabase">The name of the referenced database.</param>
    /// <param name="referencedTable">The name of the referenced table.</param>
    /// <param name="referencedColumn">The name of the referenced column.</param>
    /// <param name="logger">The logger instance.</param>
    /// <returns>True if the constraint was added, false if it already exists.</returns>
    public static async Task<bool> AddConstraintAsync(this DbContext db, string database, string table, string constraint, string column, string referencedDatabase, string referencedTable, string referencedColumn , ILogger logger)
    {
        // The existence check looks only at REFERENTIAL_CONSTRAINTS, so a name already used by
        // some other kind of constraint is not detected and MySQL rejects the ADD.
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
    /// Drops a constraint in the specified database and table.
    /// </summary>
    /// <param name="db">The <see cref="DbContext"/> instance.</param>
    /// <param name="database">The name of the database.</param>
    /// <param name="table">The name of the table.</param>
    /// <param name="constraint">The name of the constraint to drop.</param>
    /// <param name="logger">The logger instance.</param>
    /// <returns>True if the constraint was dropped; false otherwise.</returns>
    public static async Task<bool> DropConstraintAsync(this DbContext db, string database, string table, string constraint, ILogger logger)
    {
        if (!await db.DoesConstraintExistAsync(database, table, constraint))
        {
            return false;
        }
        // LOCK=NONE makes the statement fail rather than take a table lock if MySQL cannot drop
        // the foreign key without one.
        await db.ExecuteSqlAsync($"ALTER TABLE `{database}`.`{table}` DROP FOREIGN KEY `{constraint}`, LOCK=NONE;", logger);
        return true;
    }
    
    // Drops an index from a database table.
    public static async Task<bool> DropIndexAsync(this DbContext db, string database, string table, string index, ILogger logger)
    {
        if (!await db.DoesIndexExistAsync(database, table, index))
        {
            return false;
        }
        await db.ExecuteSqlAsync($"ALTER TABLE `{database}`.`{table}` DROP INDEX `{index}`, LOCK=NONE;", logger);
        return true;
    }

    /// <summary>
    /// Drops a column from the specified table in the specified database.
    /// </summary>
    /// <param name="db">The DbContext object.</param>
    /// <param name="database">The name of the database.</param>
    /// <param name="table">The name of the table.</param>
    /// <param name="column">The name of the column to be dropped.</param>
    /// <param name="logger">The logger object for logging messages.</param>
    /// <returns>True if the column was successfully dropped, false otherwise.</returns>
    public static async Task<bool> DropColumnAsync(this DbContext db, string database, string table, string column, ILogger logger)
    {
        if (!await db.DoesColumnExistAsync(database, table, column))
        {
            return false;
        }
        // If MySQL cannot drop the column in place and without locks, the statement fails instead
        // of rebuilding the table.
        await db.ExecuteSqlAsync($"ALTER TABLE `{database}`.`{table}` DROP COLUMN `{column}`, ALGORITHM=INPLACE, LOCK=NONE;", logger);
        return true;
    }

    /// <summary>
    /// Executes the specified SQL command on the database.
    /// Use in transaction by default to prevent accidental modification due to refactor or whatever.
    /// </summary>
    /// <param name="db">The DbContext instance.</param>
    /// <param name="sql">The SQL command to execute.</param>
    /// <param name="logger">The logger instance to add errors to.</param>
    /// <param name="inTransaction">Whether or not to execute the command in a transaction</param>
    /// <param name="timeoutSeconds">Number of seconds to execute the command before timeout</param>
    public static async Task ExecuteSqlAsync(this DbContext db, string sql, ILogger? logger, bool inTransaction = true, int? timeoutSeconds = null)
    {
        // Uses the context's own connection, opening it if needed, and leaves it open afterwards.
        var connection = db.Database.GetDbConnection();

        await using var command = connection.CreateCommand();
        command.CommandText = sql;
        if (timeoutSeconds.HasValue)
        {
            command.CommandTimeout = timeoutSeconds.Value;
        }

        if (connection.State != System.Data.ConnectionState.Open)
        {
            await connection.OpenAsync();
        }

        // Inside a transaction the context has open, the statement joins it and leaves commit and
        // rollback to its owner. Otherwise, when inTransaction is false the statement runs in
        // autocommit mode, and when true it gets its own transaction on the raw connection.
        command.Transaction = db.Database.CurrentTransaction?.GetDbTransaction();
        inTransaction &= command.Transaction == null;
        if (inTransaction)
        {
            // Start a new transaction
            var transaction = await connection.BeginTransactionAsync();
            command.Transaction = transaction;
        }

        try
        {
            // Execute the command
            await command.ExecuteNonQueryAsync();

            if (inTransaction)
            {
                // Commit the transaction if everything was okay
                await command.Transaction!.CommitAsync();
            }
        }
        catch (Exception e)
        {
            // The error is logged, the transaction is rolled back and the exception is rethrown,
            // so callers still see the failure.
            logger?.LogError(e, "Error executing command");

            // Something went wrong, make sure we rollback our changes
            if (inTransaction)
            {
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
    /// Checks if a stored procedure exists in the specified database.
    /// </summary>
    /// <param name="db">The DbContext object representing the database connection.</param>
    /// <param name="database">The name of the database.</param>
    /// <param name="sprocName">The name of the stored procedure.</param>
    /// <returns>True if the stored procedure exists; otherwise, false.</returns>
    public static async Task<bool> DoesSprocExistAsync(this DbContext db, string database, string sprocName)
    {
        var connection = db.Database.GetDbConnection();

        var command = connection.CreateCommand();
        command.Transaction = db.Database.CurrentTransaction?.GetDbTransaction();
        command.CommandText = @"
SELECT COUNT(*) FROM information_schema.routines 
WHERE ROUTINE_SCHEMA = @database
  AND ROUTINE_NAME = @sprocName";

        var databaseParam = command.CreateParameter();
        databaseParam.ParameterName = "database";
        databaseParam.Value = database;
        databaseParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(databaseParam);

        var sprocNameParam = command.CreateParameter();
        sprocNameParam.ParameterName = "sprocName";
        sprocNameParam.Value = sprocName;
        sprocNameParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(sprocNameParam);

        if (connection.State != System.Data.ConnectionState.Open)
        {
            await connection.OpenAsync();
        }

        var result = await command.ExecuteScalarAsync();
        // COUNT(*) comes back as a long, so any other result type is treated as not found.
        if (result is long count)
        {
            return count > 0;
        }

        return false;
    }

    /// <summary>
    /// Checks if a view exists in the specified database.
    /// </summary>
    /// <param name="db">The DbContext object representing the database connection.</param>
    /// <param name="database">The name of the database to check.</param>
    /// <param name="view">The name of the view to check.</param>
    /// <returns>True if the view exists; otherwise, false.</returns>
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
        databaseParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(databaseParam);

        var viewParam = command.CreateParameter();
        viewParam.ParameterName = "view";
        viewParam.Value = view;
        viewParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(viewParam);

        if (connection.State != System.Data.ConnectionState.Open)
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
        databaseParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(databaseParam);

        var tableParam = command.CreateParameter();
        tableParam.ParameterName = "table";
        tableParam.Value = table;
        tableParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(tableParam);

        if (connection.State != System.Data.ConnectionState.Open)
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
        if (!await db.DoesColumnExistAsync(databaseName, tableName, fromColumnName))
        {
            return false;
        }

        if (await db.DoesColumnExistAsync(databaseName, tableName, toColumnName))
        {
            return false;
        }

        // Nothing happens unless the source column exists and the target name is free. This makes
        // a repeated rename return false instead of failing.
        await db.ExecuteSqlAsync($"ALTER TABLE `{databaseName}`.`{tableName}` RENAME COLUMN `{fromColumnName}` TO `{toColumnName}`;", logger);

        return true;
    }

    public static async Task<bool> DoesColumnExistAsync(this DbContext db, string database, string table, string column)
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
        databaseParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(databaseParam);

        var tableParam = command.CreateParameter();
        tableParam.ParameterName = "table";
        tableParam.Value = table;
        tableParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(tableParam);

        var columnParam = command.CreateParameter();
        columnParam.ParameterName = "column";
        columnParam.Value = column;
        columnParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(columnParam);

        if (connection.State != System.Data.ConnectionState.Open)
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
    
    // CHARACTER_MAXIMUM_LENGTH
    public static async Task<int> GetColumnLengthAsync(this DbContext db, string database, string table, string column)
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
        databaseParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(databaseParam);

        var tableParam = command.CreateParameter();
        tableParam.ParameterName = "table";
        tableParam.Value = table;
        tableParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(tableParam);

        var columnParam = command.CreateParameter();
        columnParam.ParameterName = "column";
        columnParam.Value = column;
        columnParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(columnParam);

        if (connection.State != System.Data.ConnectionState.Open)
        {
            await connection.OpenAsync();
        }

        var result = await command.ExecuteScalarAsync();
        // CHARACTER_MAXIMUM_LENGTH can arrive as a signed or unsigned integer depending on the
        // server, so the supported numeric types are all accepted. Convert.ToInt32 throws if the
        // value is above int.MaxValue. Null, meaning a non-character column or one that is not
        // found, returns -1.
        if (result is long count)
        {
            return Convert.ToInt32(count);
        }

        if (result is ulong countUlong)
        {
            return Convert.ToInt32(countUlong);
        }

        if (result is int countInt)
        {
            return countInt;
        }

        if (result is uint countUint)
        {
            return Convert.ToInt32(countUint);
        }

        return -1;
    }

    public static async Task<string?> GetColumnTypeAsync(this DbContext db, string database, string table, string column)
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
        databaseParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(databaseParam);

        var tableParam = command.CreateParameter();
        tableParam.ParameterName = "table";
        tableParam.Value = table;
        tableParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(tableParam);

        var columnParam = command.CreateParameter();
        columnParam.ParameterName = "column";
        columnParam.Value = column;
        columnParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(columnParam);

        if (connection.State != System.Data.ConnectionState.Open)
        {
            await connection.OpenAsync();
        }

        var result = await command.ExecuteScalarAsync();

        if (result is string strResult)
        {
            return strResult;
        }

        return null;
    }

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
        databaseParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(databaseParam);

        var tableParam = command.CreateParameter();
        tableParam.ParameterName = "table";
        tableParam.Value = table;
        tableParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(tableParam);

        var columnParam = command.CreateParameter();
        columnParam.ParameterName = "column";
        columnParam.Value = column;
        columnParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(columnParam);

        if (connection.State != System.Data.ConnectionState.Open)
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

    public static async Task<bool> HasColumnDefaultAsync(this DbContext db, string database, string table, string column)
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
            AND COLUMN_DEFAULT IS NOT NULL";

        var databaseParam = command.CreateParameter();
        databaseParam.ParameterName = "database";
        databaseParam.Value = database;
        databaseParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(databaseParam);

        var tableParam = command.CreateParameter();
        tableParam.ParameterName = "table";
        tableParam.Value = table;
        tableParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(tableParam);

        var columnParam = command.CreateParameter();
        columnParam.ParameterName = "column";
        columnParam.Value = column;
        columnParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(columnParam);

        if (connection.State != System.Data.ConnectionState.Open)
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

    public static async Task<bool> DropColumnDefaultAsync(this DbContext db, string database, string table, string column, ILogger logger)
    {
        if (!await db.HasColumnDefaultAsync(database, table, column))
        {
            return false;
        }

        await db.ExecuteSqlAsync($"ALTER TABLE `{database}`.`{table}` ALTER COLUMN `{column}` DROP DEFAULT;", logger);
        return true;
    }

    /// <summary>
    /// CHECK constraint names are unique per schema, so the lookup uses only the database and
    /// constraint name, without the table.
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
        databaseParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(databaseParam);

        var constraintParam = command.CreateParameter();
        constraintParam.ParameterName = "constraint";
        constraintParam.Value = constraint;
        constraintParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(constraintParam);

        if (connection.State != System.Data.ConnectionState.Open)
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

    public static async Task<bool> AddCheckConstraintAsync(this DbContext db, string database, string table, string constraint, string checkExpression, ILogger logger)
    {
        // checkExpression is inserted into the SQL as written.
        if (!await db.DoesCheckConstraintExistAsync(database, constraint))
        {
            await db.ExecuteSqlAsync($@"
ALTER TABLE `{database}`.`{table}` 
  ADD CONSTRAINT `{constraint}` CHECK ({checkExpression});", logger);
            return true;
        }

        return false;
    }

    public static async Task<bool> DoesConstraintExistAsync(this DbContext db, string database, string table, string constraint)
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
        databaseParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(databaseParam);

        var tableParam = command.CreateParameter();
        tableParam.ParameterName = "table";
        tableParam.Value = table;
        tableParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(tableParam);

        var constraintParam = command.CreateParameter();
        constraintParam.ParameterName = "constraint";
        constraintParam.Value = constraint;
        constraintParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(constraintParam);

        if (connection.State != System.Data.ConnectionState.Open)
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
    /// STATISTICS holds one row per indexed column, so a composite index produces a count greater
    /// than 1. Only whether the count is above zero matters.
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
        databaseParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(databaseParam);

        var tableParam = command.CreateParameter();
        tableParam.ParameterName = "table";
        tableParam.Value = table;
        tableParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(tableParam);

        var indexParam = command.CreateParameter();
        indexParam.ParameterName = "index";
        indexParam.Value = index;
        indexParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(indexParam);

        if (connection.State != System.Data.ConnectionState.Open)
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

    public static async Task<IReadOnlyCollection<string>> GetIndexNamesForColumnAsync(this DbContext db, string database, string table, string column)
    {
        var connection = db.Database.GetDbConnection();

        var command = connection.CreateCommand();
        command.Transaction = db.Database.CurrentTransaction?.GetDbTransaction();
        // The primary key is excluded. DISTINCT collapses the repeated rows that a composite index
        // produces.
        command.CommandText = @"
SELECT DISTINCT INDEX_NAME
FROM information_schema.STATISTICS
WHERE TABLE_SCHEMA = @database
  AND TABLE_NAME = @table
  AND COLUMN_NAME = @column
  AND INDEX_NAME <> 'PRIMARY';";

        var databaseParam = command.CreateParameter();
        databaseParam.ParameterName = "database";
        databaseParam.Value = database;
        databaseParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(databaseParam);

        var tableParam = command.CreateParameter();
        tableParam.ParameterName = "table";
        tableParam.Value = table;
        tableParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(tableParam);

        var columnParam = command.CreateParameter();
        columnParam.ParameterName = "column";
        columnParam.Value = column;
        columnParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(columnParam);

        if (connection.State != ConnectionState.Open)
        {
            await connection.OpenAsync();
        }

        // The set ignores case, matching the way MySQL treats index names as case-insensitive.
        var indexNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        await using var reader = await command.ExecuteReaderAsync();

        while (await reader.ReadAsync())
        {
            var indexName = reader[0] as string;
            if ((indexName != null) && !string.IsNullOrWhiteSpace(indexName))
            {
                indexNames.Add(indexName);
            }
        }

        return indexNames.ToList();
    }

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
        databaseParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(databaseParam);

        var tableParam = command.CreateParameter();
        tableParam.ParameterName = "table";
        tableParam.Value = table;
        tableParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(tableParam);

        var columnParam = command.CreateParameter();
        columnParam.ParameterName = "column";
        columnParam.Value = column;
        columnParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(columnParam);

        if (connection.State != ConnectionState.Open)
        {
            await connection.OpenAsync();
        }

        var result = await command.ExecuteScalarAsync();
        if (result is string str)
        {
            return str;
        }

        return null;
    }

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
        databaseParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(databaseParam);

        var tableParam = command.CreateParameter();
        tableParam.ParameterName = "table";
        tableParam.Value = table;
        tableParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(tableParam);

        var columnParam = command.CreateParameter();
        columnParam.ParameterName = "column";
        columnParam.Value = column;
        columnParam.DbType = DbType.AnsiString; // MySQL varchar
        command.Parameters.Add(columnParam);

        if (connection.State != System.Data.ConnectionState.Open)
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

    public static async Task DropTableAsync(this DbContext db, string database, string table, ILogger logger)
    {
        // IF EXISTS makes the drop succeed, doing nothing, when the table is already gone.
        await db.ExecuteSqlAsync($"DROP TABLE IF EXISTS `{database}`.`{table}`;", logger);
    }

    /// <summary>
    /// Turns each member of the enum into an entry with its integer value as Id and its description
    /// as Name. For example, a member with value 3 becomes 3 -&gt; its description. Two members
    /// with the same integer value make ToDictionary throw.
    /// </summary>
    public static Task SyncEnumTableAsync(this DbContext db, string database, string table, Type enumType, ILogger logger)
    {
        var dict = Enum
            .GetValues(enumType)
            .Cast<Enum>()
            .ToDictionary(t => Convert.ToInt32(t), t => t.GetDescription());

        return db.SyncIdNameTable(database, table, dict, logger);
    }

    /// <summary>
    /// Brings the portal permission tables in line with the PortalPermission enum. Mapping rows for
    /// removed permission ids are deleted first, then the lookup table is synced, and then every
    /// permission/stakeholder pair is upserted.
    /// </summary>
    public static async Task SyncPortalPermissionsAsync(this DbContext db, string databaseName, ILogger logger)
    {
        // Collects the enum values as a comma list for the NOT IN filters. When the enum has no
        // members the deletes are skipped, because an empty IN list is invalid SQL.
        var portalPermissionIds = Enum.GetValues(typeof(PortalPermission)).Cast<PortalPermission>().Select(x => (int)x).ToCommaString();
        if (!string.IsNullOrEmpty(portalPermissionIds))
        {
            // The three deletes run in one transaction. They use the fixed aura_cloud_auth schema,
            // not databaseName.
            await db.ExecuteSqlAsync($@"DELETE FROM aura_cloud_auth.PortalUserPortalPermissionMap WHERE PortalPermissionId NOT IN ({portalPermissionIds});
DELETE FROM aura_cloud_auth.PortalPermissionStakeholderMap WHERE PortalPermissionId NOT IN ({portalPermissionIds});
DELETE FROM aura_cloud_auth.PortalPermissionRoleMap WHERE PortalPermissionId NOT IN ({portalPermissionIds});", logger);
        }

        await db.SyncEnumTableAsync(databaseName, "PortalPermission", typeof(PortalPermission), logger: logger);

        // Create the portal permission stakeholder map
        var sb = new StringBuilder();
        // Builds one multi-row VALUES list, for example "(1, 2), (1, 3), (2, 2)", and inserts it
        // with a single statement. A permission with no stakeholders throws before any pair is
        // written.
        foreach (PortalPermission portalPermission in Enum.GetValues(typeof(PortalPermission)))
        {
            var permissionStakeholders = portalPermission.GetStakeholders();
            if ((permissionStakeholders == null) || (permissionStakeholders.Count == 0))
            {
                throw new Exception("No stakeholders found for portal permission " + portalPermission.GetDescription());
            }

            foreach (var portalStakeholder in permissionStakeholders)
            {
                // Adds a separator only between tuples, so the list never starts or ends with a
                // comma.
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }
                sb.Append($"({(int)portalPermission}, {(int)portalStakeholder})");
            }
        }

        // The ON DUPLICATE KEY clause turns an existing pair into a no-op, so running this again
        // does not fail. Pairs for permissions that still exist but have lost a stakeholder are
        // not removed here.
        await db.ExecuteSqlAsync($@"INSERT INTO aura_cloud_auth.PortalPermissionStakeholderMap(PortalPermissionId, StakeholderId) 
VALUES {sb}
ON DUPLICATE KEY UPDATE PortalPermissionId = VALUES(PortalPermissionId);", logger);
    }

    /// <summary>
    /// Syncs the PosPermission lookup table, then handles one permission at a time. For each
    /// permission it upserts its stakeholder pairs and deletes pairs for stakeholders it no longer
    /// has. Each statement runs in its own transaction.
    /// </summary>
    public static async Task SyncPosPermissionsAsync(this DbContext db, string databaseName, ILogger logger)
    {
        await db.SyncEnumTableAsync(databaseName, "PosPermission", typeof(PosPermission), logger: logger);

        foreach (var permission in (PosPermission[]) Enum.GetValues(typeof(PosPermission)))
        {
            // A permission with no stakeholders throws. Stakeholder rows for permissions already
            // processed stay written, because each one was committed separately.
            var permissionStakeholders = permission.GetStakeholders();
            if ((permissionStakeholders == null) || (permissionStakeholders.Count == 0))
            {
                throw new Exception("No stakeholders found for POS permission " + permission.GetDescription());
            }

            await db.ExecuteSqlAsync($"INSERT INTO aura_cloud_auth.PosPermissionStakeholderMap(PosPermissionId, StakeholderId) VALUES " +
                                     permissionStakeholders.Select(x => $"({(int)permission}, {(int)x})").ToCommaString() + " ON DUPLICATE KEY UPDATE PosPermissionId=PosPermissionId;", logger);

            // The list is never empty here, since the check above throws when there are no
            // stakeholders, so the NOT IN clause is always valid.
            await db.ExecuteSqlAsync($"DELETE FROM aura_cloud_auth.PosPermissionStakeholderMap WHERE PosPermissionId = {(int)permission} AND StakeholderId NOT IN ({permissionStakeholders.Select(x => (int)x).ToCommaString()});", logger);
        }

    }

    /// <summary>
    /// Returns false and changes nothing when the table already exists. Otherwise it creates an
    /// InnoDB table with an int Id primary key, a Name column of nameLength characters, and a
    /// unique index on Name.
    /// </summary>
    public static async Task<bool> CreateIdNameTable(this DbContext db, string database, string table, ILogger logger, int nameLength = 100, bool autoIncPk = false)
    {
        if (await db.DoesTableExistAsync(database, table))
        {
            return false;
        }

        var autoInc = autoIncPk ? "AUTO_INCREMENT" : "";

        // The CREATE and the ALTER run as one multi-statement command inside a single transaction.
        // Because duplicate names are rejected by the unique index, two enum members sharing a
        // description would make a later sync fail.
        await db.ExecuteSqlAsync($@"CREATE TABLE `{database}`.`{table}` (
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
    /// Makes an Id/Name lookup table match the given dictionary by inserting, renaming and removing
    /// rows. The table is created first if it does not exist.
    /// </summary>
    public static async Task SyncIdNameTable(this DbContext db, string database, string table, IDictionary<int, string> items, ILogger logger)
    {
        // An empty dictionary returns without touching the table. Carrying on would build an empty
        // derived table and an empty IN list.
        if (items.Count == 0)
        {
            return;
        }

        // Creates the table with the default name length and a key that is not auto-incremented,
        // because the Ids come from the dictionary keys.
        if (!await db.DoesTableExistAsync(database, table))
        {
            await db.CreateIdNameTable(database, table, logger: logger);
        }

        var stringBuilder = new StringBuilder();


        // Builds a derived table such as "SELECT 1 AS Id, 'A' AS Name UNION SELECT 2 AS Id, 'B' AS
        // Name". Single quotes in names are doubled so that a value like O'Neil becomes 'O''Neil'.
        // A null value produces an empty string literal.
        foreach (var item in items)
        {
            // Places UNION only between SELECT lines, never before the first one. It checks the
            // builder's text instead of keeping a flag.
            if (!string.IsNullOrEmpty(stringBuilder.ToString()))
            {
                stringBuilder.AppendLine("UNION");
            }

            stringBuilder.AppendLine($"SELECT {item.Key} AS Id, '{item.Value?.Replace("'", "''")}' AS Name");
        }

        // Upserts every Id/Name pair and then deletes rows whose Id is not among the keys, so the
        // table ends up holding exactly the dictionary's entries. Both statements run as one
        // command inside a single transaction from ExecuteSqlAsync. The delete never receives an
        // empty IN list, because an empty dictionary has already returned above.
        await db.ExecuteSqlAsync($@"INSERT INTO `{database}`.`{table}`(Id, Name)
              SELECT d.Id, d.Name
              FROM
              (
                {stringBuilder}
              ) d
              ON DUPLICATE KEY UPDATE `{table}`.Name = d.Name;

              DELETE FROM `{database}`.`{table}` WHERE NOT Id IN ({items.Select(x=>x.Key).ToCommaString()});", logger);
    }

    public static async Task<bool> ModifyColumnAsync(this DbContext db, string database, string table, string column, string columnDefinition, ILogger logger)
    {
        if (!await db.DoesColumnExistAsync(database, table, column))
        {
            return false;
        }

        var sqlScript = new StringBuilder();
        sqlScript.AppendLine($"ALTER TABLE `{database}`.`{table}`");
        sqlScript.AppendLine($"MODIFY COLUMN `{column}` {columnDefinition};");

        await db.ExecuteSqlAsync(sqlScript.ToString(), logger);

        return true;
    }

    /// <summary>
    /// Adds the LockedAt, LockedByUserId, RequestReference columns, index and constraint to the specified table in the database.
    /// </summary>
    /// <param name="db">The DbContext object representing the database connection.</param>
    /// <param name="database">The name of the database containing the table.</param>
    /// <param name="tableName">The name of the table.</param>
    /// <param name="logger">The logger used for logging.</param>
    public static async Task AddLockingColumnsAsync(this DbContext db, string database, string tableName, ILogger logger)
    {
        // Each step checks for itself, so the method can be run again on a table that already has
        // some of these pieces. The columns must exist before the index and foreign key that refer
        // to them are added.
        await db.AddColumnAsync(database, tableName, "LockedAt", "DATETIME NULL", logger);
        await db.AddColumnAsync(database, tableName, "LockedByUserId", "INT NULL", logger);
        await db.AddColumnAsync(database, tableName, "RequestReference", "VARCHAR(250) NULL", logger);
        await db.AddIndexAsync(database, tableName, $"IDX_{tableName}_LockedAt", "LockedAt", unique: false, logger);
        // Points LockedByUserId at aura_cloud_auth.User(Id), with ON DELETE NO ACTION taken from
        // AddConstraintAsync.
        await db.AddConstraintAsync(database, tableName, "FK_"+ tableName + "_LockedByUserId", "LockedByUserId", "aura_cloud_auth", "User", "Id", logger);
    }
    
    /// <summary>
    /// Returns the name and high-value (LESS THAN) of each RANGE partition.
    /// If the partition value is MAXVALUE or cannot be parsed, HighValue will be null.
    /// </summary>
    public static async Task<List<(string Name, int? HighValue)>> GetTablePartitionsAsync(
        this DbContext db,
        string tableName)
    {
        var connection = db.Database.GetDbConnection();

        // Remembers whether this method opened the connection, so the finally block closes only a
        // connection it opened itself. A connection the caller already had open is left open.
        var shouldClose = connection.State != System.Data.ConnectionState.Open;
        if (shouldClose)
        {
            await connection.OpenAsync();
        }

        try
        {
            await using var command = connection.CreateCommand();
            command.Transaction = db.Database.CurrentTransaction?.GetDbTransaction();
            command.CommandText = @"
                    SELECT PARTITION_NAME, PARTITION_DESCRIPTION
                    FROM information_schema.PARTITIONS
                    WHERE TABLE_SCHEMA = DATABASE()
                      AND TABLE_NAME = @tableName
                      AND PARTITION_NAME IS NOT NULL
                    ORDER BY PARTITION_ORDINAL_POSITION;";

            var tableNameParam = command.CreateParameter();
            tableNameParam.ParameterName = "tableName";
            tableNameParam.Value = tableName;
            tableNameParam.DbType = DbType.AnsiString;
            command.Parameters.Add(tableNameParam);

            await using var reader = await command.ExecuteReaderAsync();

            var partitions = new List<(string Name, int? HighValue)>();

            while (await reader.ReadAsync())
            {
                var name = reader.GetString(0);
                var raw = reader.IsDBNull(1) ? null : reader.GetString(1);

                int? value = null;
                // PARTITION_DESCRIPTION holds the LESS THAN bound as text. "20240101" parses to
                // 20240101, while MAXVALUE, an empty value or a value beyond int range stays null.
                if (!string.IsNullOrWhiteSpace(raw) &&
                    !raw.Equals("MAXVALUE", StringComparison.OrdinalIgnoreCase) &&
                    int.TryParse(raw, out var parsed))
                {
                    value = parsed;
                }

                partitions.Add((name, value));
            }

            return partitions;
        }
        finally
        {
            if (shouldClose)
            {
                await connection.CloseAsync();
            }
        }
    }

    /// <summary>
    /// Changes the definition of a column in the specified table in the database.
    /// </summary>
    /// <param name="db">The DbContext object.</param>
    /// <param name="database">The name of the database.</param>
    /// <param name="table">The name of the table.</param>
    /// <param name="column">The name of the column.</param>
    /// <param name="newColumnDefinition">The new definition of the column.</param>
    /// <param name="oldDefinitionCheckString">The old definition to check the exact datatype e.g. if you want to change an INT to a VARCHAR then just set this to int</param>
    /// <param name="logger">The logger.</param>
    /// <returns>True if the column definition is changed; false otherwise.</returns>
    public static async Task<bool> ChangeColumnDefinitionAsync(this DbContext db, string database, string table, string column, string newColumnDefinition, string oldDefinitionCheckString, ILogger logger)
    {
        // A null result means the column or table does not exist, and in that case nothing is
        // changed.
        var oldDefinition = await db.GetColumnTypeAsync(database, table, column);

        // If the column is already what we want it to be, then we don't need to change it
        if ((oldDefinition == null) || !oldDefinition.Contains(oldDefinitionCheckString, StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }

        await db.ExecuteSqlAsync($"ALTER TABLE `{database}`.`{table}` MODIFY COLUMN `{column}` {newColumnDefinition};", logger);

        return true;
    }

}
