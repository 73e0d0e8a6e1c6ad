/*
 * Keeps in-store settings in a SQLite database through Entity Framework Core, in three tables:
 * store settings and fiscal printer settings as string key-value pairs, and payment configurations
 * as JSON keyed by payment method. InitializeAsync switches the journal to write-ahead logging and
 * creates any missing tables, so it has to run before the read and update methods can find their
 * tables. OnModelCreating maps the entities to those same table names and keys. Each update method
 * looks the row up by key, adds it if missing, sets the value and saves at once, so one call is
 * one upsert.
 */
using System.Threading.Tasks;
using Aura.Common.Database;
using Aura.Database.Common.Extensions;
using IntegrationInterface.Payments;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace Aura.Manager.InStore.SettingsDb;

public class SettingsContext : DbContext, IReadWriteDbContext
{
    public SettingsContext()
    {
    }
    
    public SettingsContext(DbContextOptions<SettingsContext> options) : base(options)
    {
    }
    
    public virtual DbSet<StoreSetting> Settings { get; set; }
    public virtual DbSet<PaymentSetting> PaymentSettings { get; set; }
    public virtual DbSet<FiscalPrinterSetting> FiscalPrinterSettings { get; set; }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<StoreSetting>(entity =>
        {
            entity.ToTable("StoreSetting");

            entity.HasKey(e => e.Key).HasName("PRIMARY");
        });
        
        
        modelBuilder.Entity<PaymentSetting>(entity =>
        {
            entity.ToTable("PaymentSetting");

            // Id holds the integer value of a PaymentMethod, so each payment method has at most
            // one row.
            entity.HasKey(e => e.Id).HasName("PRIMARY");
        });
        
        modelBuilder.Entity<FiscalPrinterSetting>(entity =>
        {
            entity.ToTable("FiscalPrinterSetting");

            entity.HasKey(e => e.Key).HasName("PRIMARY");
        });
    }

    public async Task InitializeAsync(ILogger<IReadWriteDbContext> logger)
    {
        // https://stackoverflow.com/a/53985907
        await this.ExecuteSqlAsync("PRAGMA journal_mode = 'wal'", logger, false);
        // IF NOT EXISTS lets this run on every start without changing existing tables or their
        // rows.
        await this.ExecuteSqlAsync(@"
CREATE TABLE IF NOT EXISTS StoreSetting(Key VARCHAR(20) PRIMARY KEY, Value TEXT);
CREATE TABLE IF NOT EXISTS PaymentSetting(Id INTEGER PRIMARY KEY AUTOINCREMENT, ConfigData TEXT);
CREATE TABLE IF NOT EXISTS FiscalPrinterSetting(Key VARCHAR(50) PRIMARY KEY, Value TEXT);
", logger, true);
        
        logger.LogInformation("Initialization of {databaseContext} completed", this.GetType().Name);
    }

    /// <summary>
    /// Returns null both when the key has no row and when the stored Value is null.
    /// </summary>
    public async Task<string?> GetSettingAsync(string key)
    {
        return (await Settings.FindAsync(key))?.Value;
    }
    
    public async Task UpdateSettingAsync(string key, string? value)
    {
        var setting = await Settings.FindAsync(key);
        if (setting == null)
        {
            setting = new StoreSetting()
            {
                Key = key,
            };
            await Settings.AddAsync(setting);
        }

        // A null value is stored as is; the row is kept, not removed.
        setting.Value = value;
        await SaveChangesAsync();
    }

    /// <summary>
    /// Returns null when the method has no row; otherwise the stored JSON is read back with
    /// System.Text.Json, the same serializer UpdatePaymentConfigurationData writes with.
    /// </summary>
    public async Task<InStorePaymentConfiguration?> GetPaymentConfigurationAsync(PaymentMethod paymentMethod)
    {
        var setting = await PaymentSettings.FindAsync((int)paymentMethod);
        if (setting == null)
        {
            return null;
        }

        return System.Text.Json.JsonSerializer.Deserialize<InStorePaymentConfiguration>(setting.ConfigData);
    }

    public async Task UpdatePaymentConfigurationData(PaymentMethod paymentMethod, InStorePaymentConfiguration paymentConfiguration)
    {
        var config = await PaymentSettings.FindAsync((int)paymentMethod);
        if (config == null)
        {
            // Id is set from the enum rather than left to AUTOINCREMENT, so later lookups by
            // (int)paymentMethod find this row.
            config = new PaymentSetting {Id = (int) paymentMethod};
            await PaymentSettings.AddAsync(config);
        }

        config.ConfigData = System.Text.Json.JsonSerializer.Serialize(paymentConfiguration);

        await SaveChangesAsync();
    }

    public async Task UpdateFiscalPrinterConfigurationData( string key , string value)
    {
        var setting = await FiscalPrinterSettings.FindAsync(key);
        if (setting == null)
        {
            setting = new FiscalPrinterSetting {Key = key};
            await FiscalPrinterSettings.AddAsync(setting);
        }

        setting.Value = value;

        await SaveChangesAsync();
    }
    
    public async Task<string?> GetFiscalPrinterSettingAsync(string key)
    {
        return (await FiscalPrinterSettings.FindAsync(key))?.Value;
    }
}
