/*
 * Maps five payment tables in a SQLite database to EF Core entities and creates those tables.
 * InitializeAsync switches the journal to write-ahead mode and creates any missing tables, and
 * queries against a table that does not exist yet fail. Steps, events and response data point to a
 * transaction, and input fields point to a step, only through integer id columns; no foreign keys
 * are declared. The SyncRequired column on PaymentTransaction decides which rows the upload loop
 * sends, and RequireSync sets it again.
 */
using Aura.Common.Database;
using Aura.Database.Common.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace Aura.Manager.InStore.PaymentMethods.PaymentsDb;

public class PaymentsContext : DbContext, IReadWriteDbContext
{
    public PaymentsContext()
    {
    }

    public PaymentsContext(DbContextOptions<PaymentsContext> options)
        : base(options)
    {
    }

    /// <summary>
    /// Each set's property name is plural, while the tables created below are singular, apart from
    /// PaymentTransactionResponseData.
    /// </summary>
    public DbSet<PaymentTransaction> PaymentTransactions { get; set; }

    public DbSet<PaymentTransactionStep> PaymentTransactionSteps { get; set; }

    public DbSet<PaymentTransactionStepInputField> PaymentTransactionStepInputFields { get; set; }

    public DbSet<PaymentTransactionEvent> PaymentTransactionEvents { get; set; }

    public DbSet<PaymentTransactionResponseDatum> PaymentTransactionResponseData { get; set; }

    /// <summary>
    /// EF Core names a table after its DbSet property by default, so each ToTable call points the
    /// entity at the name the CREATE statements use. Without it, queries would go to tables such as
    /// PaymentTransactions, which are never created.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<PaymentTransaction>(entity =>
        {
            entity.ToTable("PaymentTransaction");

            // The key name is stored only in the EF model; the tables come from the SQL in
            // InitializeAsync, so it does not change their schema.
            entity.HasKey(e => e.Id).HasName("PRIMARY");
        });

        modelBuilder.Entity<PaymentTransactionStep>(entity =>
        {
            entity.ToTable("PaymentTransactionStep");

            entity.HasKey(e => e.Id).HasName("PRIMARY");
        });

        modelBuilder.Entity<PaymentTransactionStepInputField>(entity =>
        {
            entity.ToTable("PaymentTransactionStepInputField");

            entity.HasKey(e => e.Id).HasName("PRIMARY");
        });

        modelBuilder.Entity<PaymentTransactionEvent>(entity =>
        {
            entity.ToTable("PaymentTransactionEvent");

            entity.HasKey(e => e.Id).HasName("PRIMARY");
        });

        modelBuilder.Entity<PaymentTransactionResponseDatum>(entity =>
        {
            entity.ToTable("PaymentTransactionResponseData");

            entity.HasKey(e => e.Id).HasName("PRIMARY");
        });
    }

    public async Task InitializeAsync(ILogger<IReadWriteDbContext> logger)
    {
        // Write-ahead logging lets readers, such as the upload loop, run alongside a writer
        // without blocking on the database file. SQLite refuses the change inside a transaction once
        // the file exists, so it runs outside one.
        await this.ExecuteSqlAsync(
            "PRAGMA journal_mode = 'wal'", logger, false);

        // IF NOT EXISTS lets this run on every start, but an existing table keeps its old columns,
        // so a column added here reaches only new databases, and an entity property with no
        // matching column makes queries fail. SQLite does not enforce the VARCHAR lengths.
        // SyncRequired DEFAULT 1 applies only to inserts that leave the column out; an EF insert
        // sends the entity's bool, so a new entity is picked up only if SyncRequired is set to
        // true.
        await this.ExecuteSqlAsync(
            """

            CREATE TABLE IF NOT EXISTS PaymentTransaction (
                Id                                INTEGER            PRIMARY KEY AUTOINCREMENT,
                LoginName                         VARCHAR (45)       NOT NULL,
                StoreId                           VARCHAR (20)       NOT NULL,
                OrderNumber                       VARCHAR (255)      NOT NULL,
                PaymentMethodId                   INT                NOT NULL,
                AmountRequested                   DECIMAL (18, 6)    NOT NULL,
                StartTimestamp                    DATETIME           NOT NULL,
                PaymentTransactionReference       VARCHAR (50)       NOT NULL
                                                                     DEFAULT '',
                PaymentStatusId                   INT                NOT NULL,
                CurrentPaymentTransactionStepId   [INTEGER UNSIGNED] DEFAULT NULL,
                AmountReceived                    DECIMAL (18, 6)    DEFAULT NULL,
                LastUpdatedTimestamp              DATETIME           DEFAULT NULL,
                PaymentMethodTransactionReference VARCHAR (255)      DEFAULT NULL,
                ExtraData                         TEXT               DEFAULT NULL,
                RequestReference                  VARCHAR (50)       NOT NULL,
                FailureReason                     VARCHAR (255)      DEFAULT NULL,
                VirtualDeviceId                   INT                NOT NULL,
                DeviceInvoiceNumber               VARCHAR (50)       DEFAULT NULL,
                IsSettled                         TINYINT (1)        DEFAULT NULL,
                DiscountId                        INT                DEFAULT NULL,
                DiscountApplied                   DECIMAL (18, 6)    DEFAULT NULL,
                DeviceSerial                      VARCHAR (50)       DEFAULT NULL,
                LocalTransactionId                INT                DEFAULT NULL,
                GratuityIncludedInAmountReceived  DECIMAL (18, 6)    DEFAULT NULL,
                SerializedBasket                  MEDIUMTEXT         DEFAULT NULL,
                SyncRequired                      TINYINT(1)         NOT NULL DEFAULT 1
            );

            CREATE TABLE IF NOT EXISTS PaymentTransactionResponseData (
              Id INTEGER PRIMARY KEY AUTOINCREMENT,
              PaymentTransactionId INTEGER NOT NULL,
              FieldName varchar(50) NOT NULL,
              Value text NOT NULL
            );

            CREATE TABLE IF NOT EXISTS PaymentTransactionEvent (
              Id INTEGER PRIMARY KEY AUTOINCREMENT,
              PaymentTransactionId INTEGER NOT NULL,
              Timestamp datetime NOT NULL,
              AmountReceived decimal(18, 6) DEFAULT NULL,
              GratuityIncludedInAmountReceived decimal(18, 6) DEFAULT NULL,
              PaymentMethodTransactionReference varchar(255) DEFAULT NULL,
              ExtraData text DEFAULT NULL,
              FailureReason varchar(255) DEFAULT NULL,
              PayerDetails varchar(255) DEFAULT NULL
            );

            CREATE TABLE IF NOT EXISTS PaymentTransactionStep (
              Id INTEGER PRIMARY KEY AUTOINCREMENT,
              PaymentTransactionId INTEGER NOT NULL,
              PaymentMethodStepId INTEGER NOT NULL,
              PreviousPaymentTransactionStepId INTEGER UNSIGNED DEFAULT NULL,
              InputData text DEFAULT NULL,
              OutputData text DEFAULT NULL,
              AdditionalDetails text DEFAULT NULL,
              CompletedSuccessfully tinyint(1) NOT NULL DEFAULT 0,
              FailureReason text DEFAULT NULL
            );

            CREATE TABLE IF NOT EXISTS PaymentTransactionStepInputField (
              Id INTEGER PRIMARY KEY AUTOINCREMENT,
              PaymentTransactionStepId INTEGER NOT NULL,
              PaymentMethodStepInputFieldId INTEGER NOT NULL,
              Value text DEFAULT NULL
            );

            """, logger, true);
        logger.LogInformation("Initialization of {databaseContext} completed", GetType().Name);
    }

    /// <summary>
    /// Sets the flag back to 1 so the row is picked up on the next pass. The upload loop calls it
    /// after a send without a positive PaymentId and after a failed send. An id with no row updates
    /// nothing and raises no error.
    /// </summary>
    public async Task RequireSync(int paymentId, ILogger logger)
    {
        await this.ExecuteSqlAsync(
            $"UPDATE PaymentTransaction SET SyncRequired = 1 WHERE Id = {paymentId}", logger, true);
    }
}

/// <summary>
/// The nullable properties match the DEFAULT NULL columns, and the non-nullable ones match NOT NULL
/// columns. A NULL in a column mapped to a non-nullable property would fail when the row is read.
/// </summary>
public class PaymentTransaction
{
    public int Id { get; set; }
    public string LoginName { get; set; }
    public string StoreId { get; set; }
    public string OrderNumber { get; set; }
    public int PaymentMethodId { get; set; }
    public decimal AmountRequested { get; set; }
    public DateTime StartTimestamp { get; set; }
    public string PaymentTransactionReference { get; set; }
    public int PaymentStatusId { get; set; }
    /// <summary>
    /// Stored as INTEGER UNSIGNED but read as a nullable int; the upload loop passes it on
    /// unchanged.
    /// </summary>
    public int? CurrentPaymentTransactionStepId { get; set; }
    public decimal? AmountReceived { get; set; }
    public DateTime? LastUpdatedTimestamp { get; set; }
    public string PaymentMethodTransactionReference { get; set; }
    public string ExtraData { get; set; }
    public string RequestReference { get; set; }
    public string FailureReason { get; set; }
    public int VirtualDeviceId { get; set; }
    public string DeviceInvoiceNumber { get; set; }
    public bool? IsSettled { get; set; }
    public int? DiscountId { get; set; }
    public decimal? DiscountApplied { get; set; }
    public string DeviceSerial { get; set; }
    public int? LocalTransactionId { get; set; }
    public decimal? GratuityIncludedInAmountReceived { get; set; }
    public string SerializedBasket { get; set; }
    /// <summary>
    /// True means the row is waiting for upload. The loop clears it with raw SQL before sending and
    /// sets it again through RequireSync when the cloud does not accept the payment.
    /// </summary>
    public bool SyncRequired { get; set; }
}

/// <summary>
/// Holds one event row per change in the transaction's progress, linked by PaymentTransactionId.
/// Each row is sent with all its fields except Id and PaymentTransactionId.
/// </summary>
public class PaymentTransactionEvent
{
    public int Id { get; set; }
    public int PaymentTransactionId { get; set; }
    public DateTime Timestamp { get; set; }
    public decimal? AmountReceived { get; set; }
    public decimal? GratuityIncludedInAmountReceived { get; set; }
    public string PaymentMethodTransactionReference { get; set; }
    public string ExtraData { get; set; }
    public string FailureReason { get; set; }
    public string PayerDetails { get; set; }
}

/// <summary>
/// Holds one name and value pair per row. FieldName becomes a dictionary key in the upload, so each
/// name should appear only once for each transaction.
/// </summary>
public class PaymentTransactionResponseDatum
{
    public int Id { get; set; }
    public int PaymentTransactionId { get; set; }
    public string FieldName { get; set; }
    public string Value { get; set; }
}

/// <summary>
/// Holds one step row, linked by PaymentTransactionId. PreviousPaymentTransactionStepId is mapped
/// but is not included in the upload request.
/// </summary>
public class PaymentTransactionStep
{
    public int Id { get; set; }
    public int PaymentTransactionId { get; set; }
    public int PaymentMethodStepId { get; set; }
    public int? PreviousPaymentTransactionStepId { get; set; }
    public string InputData { get; set; }
    public string OutputData { get; set; }
    public string AdditionalDetails { get; set; }
    public bool CompletedSuccessfully { get; set; }
    public string FailureReason { get; set; }
}

/// <summary>
/// Holds one field value row, linked to a step by PaymentTransactionStepId and sent in that step's
/// FieldInputData under PaymentMethodStepInputFieldId.
/// </summary>
public class PaymentTransactionStepInputField
{
    public int Id { get; set; }
    public int PaymentTransactionStepId { get; set; }
    public int PaymentMethodStepInputFieldId { get; set; }
    public string Value { get; set; }
}
