/*
 * Adds model configuration and a startup schema step to the invoicing context. InitializeAsync
 * adds two waiter columns to Invoice, then a foreign key from one of them to EmployeeLogin, and
 * logs completion.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;
using static Aura.Common.Database.Extensions.DbContextExtensions;
using Aura.Common.Database;

namespace Aura.Invoicing.Shared.Db
{
    public partial class InvoicingContext : DbContext, IReadWriteDbContext
    {
        /// <summary>
        /// Marks StoreOrderNumber.RowVersion as a concurrency token. EF Core then checks its loaded
        /// value on update and throws DbUpdateConcurrencyException if the row changed in the
        /// meantime.
        /// </summary>
        private void OnModelCreatingPartial(ModelBuilder modelBuilder)
        {
            
            modelBuilder
                .Entity<StoreOrderNumber>()
                .Property(s => s.RowVersion).IsConcurrencyToken();
        }
        

        /// <summary>
        /// Protected and non-generic, so derived contexts can pass their own typed options.
        /// </summary>
        protected InvoicingContext(DbContextOptions options) : base(options)
        {
        }

        public async Task InitializeAsync(ILogger<IReadWriteDbContext> logger)
        {

            await this.AddColumnAsync(DatabaseName, "Invoice", "WaiterDeviceId", "VARCHAR(50) DEFAULT NULL", logger);
            await this.AddColumnAsync(DatabaseName, "Invoice", "WaiterLoginId", "BIGINT DEFAULT NULL", logger);
            // The key is on WaiterLoginId, so this step must follow the column step above.
            await this.AddConstraintAsync(DatabaseName, "Invoice", "FK_Invoice_WaiterLoginId", "WaiterLoginId", DatabaseName, "EmployeeLogin", "Id", logger);

            logger.LogInformation("Initialization of {databaseContext} completed", this.GetType().Name);
        }
    }
}
