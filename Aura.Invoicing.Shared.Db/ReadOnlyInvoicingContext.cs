/*
 * Invoicing context for reads. Set returns no-tracking queries and every SaveChanges overload
 * throws NotSupportedException, so entities read through it are not tracked and nothing can be
 * written back through it.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Aura.Common.Database;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using Microsoft.Extensions.Logging;
using static Aura.Common.Database.Extensions.DbContextExtensions;

namespace Aura.Invoicing.Shared.Db
{
    public class ReadOnlyInvoicingContext : InvoicingContext, IReadOnlyDbContext
    {
        /// <summary>
        /// Hides rather than overrides the base Set, so only calls made through this type get
        /// AsNoTracking. A reference typed as the base context still gets tracked sets.
        /// </summary>
        public new IQueryable<TEntity> Set<TEntity>() where TEntity : class =>
            base.Set<TEntity>().AsNoTracking();

        public ReadOnlyInvoicingContext(DbContextOptions<ReadOnlyInvoicingContext> options) : base(options)
        {}

        public override int SaveChanges() => throw new NotSupportedException("This db context is read-only");

        public override int SaveChanges(bool acceptAllChangesOnSuccess) => throw new NotSupportedException("This db context is read-only");

        public override Task<int> SaveChangesAsync(bool acceptAllChangesOnSuccess, CancellationToken cancellationToken = new CancellationToken()) => throw new NotSupportedException("This db context is read-only");

        public override Task<int> SaveChangesAsync(CancellationToken cancellationToken = new CancellationToken()) => throw new NotSupportedException("This db context is read-only");
    }
}
