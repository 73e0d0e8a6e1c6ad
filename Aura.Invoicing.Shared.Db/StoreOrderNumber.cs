/*
 * Entity for the last order number and time per id, guarded by its RowVersion concurrency token.
 */
using System;

namespace Aura.Invoicing.Shared.Db
{
    public partial class StoreOrderNumber
    {
        public string Id { get; set; } = null!;
        public DateTime LastOrderTimestamp { get; set; }
        public int LastOrderNumber { get; set; }
        public byte[] RowVersion { get; set; } = null!;
    }
}
