/*
 * Row shape for a theoretical stock-on-hand report, combining an item's details and its stock take
 * with opening, purchase, manufacturing, transfer and sales units and a theoretical on-hand
 * quantity and FIFO value.
 */
namespace AuraCloudInterface.Stock.TheoreticalStockOnHandReport
{
    public class TheoreticalSOH
    {
        public int ItemId { get; set; }
        public string? CategoryName { get; set; }
        public string? ItemName { get; set; }
        public string? ItemCode { get; set; }
        public string? StockType { get; set; }
        public string? ItemStatus { get; set; }
        public string? ItemDescription { get; set; }
        public string? UnitOfMeasure { get; set; }
        /// <summary>
        /// The stock take id and time are non-nullable, so they read as zero and the default date
        /// when never set.
        /// </summary>
        public int StockTakeId { get; set; }
        public DateTime StockTakeDateTime { get; set; }
        /// <summary>
        /// The unit totals are nullable, so a missing figure can be told apart from zero.
        /// </summary>
        public decimal? OpeningUnits { get; set; }
        public decimal? PurchasesUnits { get; set; }
        public decimal? ManufacturingUnits { get; set; }
        public decimal? TransfersUnits { get; set; }
        public decimal? SalesUnits { get; set; }
        public decimal? TheoreticalUnitsSOH { get; set; }
        public decimal? TheoreticalFIFOValue { get; set; }
        public decimal? StoreParLevel { get; set; }
    }
}
