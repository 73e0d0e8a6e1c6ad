/*
 * Holds one stock movement's id, quantity and timestamp as a record, so two instances with equal
 * values compare equal; properties are init-only, so changes go through `with` copies.
 */
using System;

namespace AuraCloudInterface.Stock.Grv
{
    public record StockMovementSummary
    {
        public StockMovementSummary(int Id, decimal Quantity, DateTime Timestamp)
        {
            this.Id = Id;
            this.Quantity = Quantity;
            this.Timestamp = Timestamp;
        }

        public int Id { get; init; }

        public decimal Quantity { get; init; }

        public DateTime Timestamp { get; init; }

        /// <summary>
        /// Outputs in constructor order, so `var (id, qty, ts) = summary;` round-trips a
        /// constructed value.
        /// </summary>
        public void Deconstruct(out int Id, out decimal Quantity, out DateTime Timestamp)
        {
            Id = this.Id;
            Quantity = this.Quantity;
            Timestamp = this.Timestamp;
        }
    }
}
