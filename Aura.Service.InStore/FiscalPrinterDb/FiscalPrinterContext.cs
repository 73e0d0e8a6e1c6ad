/*
 * EF Core context over three SQLite tables whose schema comes from InitializeAsync, not from the
 * model. OnModelCreating only maps each entity to its table with Id as the key. InitializeAsync
 * must run before the context is used, switching the database to WAL journaling and creating any
 * missing tables. Because the tables are created with IF NOT EXISTS, an existing table is never
 * altered. A column added to the SQL or an entity therefore reaches no database that already
 * exists.
 */
using Aura.Common.Database;
using Aura.Database.Common.Extensions;
using Microsoft.EntityFrameworkCore;

namespace Aura.Service.InStore.FiscalPrinterDb;

/// <summary>
/// SQLite context for the invoices and credit notes sent to the fiscal printer partner. Tables are
/// created by InitializeAsync with raw SQL rather than migrations.
/// </summary>
public class FiscalPrinterContext : DbContext, IReadWriteDbContext
{
    public FiscalPrinterContext(DbContextOptions<FiscalPrinterContext> options)
        : base(options)
    {
    }

    public DbSet<Invoice> Invoices { get; set; }

    public DbSet<CreditNote> CreditNotes { get; set; }

    public DbSet<InvoiceResponseData> InvoiceResponseData { get; set; }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Invoice>(entity =>
        {
            entity.ToTable("Invoice");

            entity.HasKey(e => e.Id).HasName("PRIMARY");
        });

        modelBuilder.Entity<CreditNote>(entity =>
        {
            entity.ToTable("CreditNote");

            entity.HasKey(e => e.Id).HasName("PRIMARY");
        });

        modelBuilder.Entity<InvoiceResponseData>(entity =>
        {
            entity.ToTable("InvoiceResponseData");

            entity.HasKey(e => e.Id).HasName("PRIMARY");
        });
    }

    public async Task InitializeAsync(ILogger<IReadWriteDbContext> logger)
    {
        // WAL journaling lets readers carry on while a write commits, and the setting stays in the
        // database file once applied.
        await this.ExecuteSqlAsync("PRAGMA journal_mode = 'wal'", logger, false);
        // CreditNote.InvoiceId and InvoiceResponseData.InvoiceId declare no FOREIGN KEY, so SQLite
        // does not check that the invoice exists. The SyncRequired DEFAULT 1 applies only to
        // inserts that leave that column out.
        await this.ExecuteSqlAsync(
            """
            CREATE TABLE IF NOT EXISTS Invoice (
              Id INTEGER PRIMARY KEY AUTOINCREMENT,
              SyncRequired TINYINT(1) NOT NULL DEFAULT 1,
              InvoiceNumber VARCHAR(255) DEFAULT NULL,
              StoreId VARCHAR(20) NOT NULL,
              RequestData TEXT NOT NULL,
              FiscalPrinterInvoiceStatus INT NOT NULL,
              SubmittedAt DATETIME NOT NULL,
              LastUpdatedAt DATETIME NOT NULL,
              ErrorMessage TEXT DEFAULT NULL,
              ResponseData TEXT DEFAULT NULL,
              ProviderRequest TEXT DEFAULT NULL,
              ProviderResponse TEXT DEFAULT NULL
            );

            CREATE TABLE IF NOT EXISTS CreditNote (
              Id INTEGER PRIMARY KEY AUTOINCREMENT,
              SyncRequired TINYINT(1) NOT NULL DEFAULT 1,
              InvoiceId INTEGER NOT NULL,
              InvoiceNumber VARCHAR(255) DEFAULT NULL,
              StoreId VARCHAR(20) NOT NULL,
              RequestData TEXT NOT NULL,
              FiscalPrinterInvoiceStatus INT NOT NULL,
              SubmittedAt DATETIME NOT NULL,
              LastUpdatedAt DATETIME NOT NULL,
              ErrorMessage TEXT DEFAULT NULL,
              ResponseData TEXT DEFAULT NULL,
              ProviderRequest TEXT DEFAULT NULL,
              ProviderResponse TEXT DEFAULT NULL
            );

            CREATE TABLE IF NOT EXISTS InvoiceResponseData (
              Id INTEGER PRIMARY KEY AUTOINCREMENT,
              InvoiceId INTEGER NOT NULL,
              Field VARCHAR(50) NOT NULL,
              Value TEXT NOT NULL
            );
            """, logger, true);
        logger.LogInformation("Initialization of {databaseContext} completed", GetType().Name);
    }
}
