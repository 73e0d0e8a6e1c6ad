/*
 * Mutable record of a kitchen display screen's settings: device, local couch endpoint, layout and
 * font options, and production and packing printers; nullable warnings are off here.
 */
#nullable disable
namespace IntegrationInterface.Store
{
    public record KitchenDisplayScreen
    {
        public string Name { get; set; } = string.Empty;
        public bool IsEnabled { get; set; }
        public bool IsArchived { get; set; }
        public Device Device { get; set; }
        /// <summary>
        /// Separate type from the same-named nested record in OrderNumberScreen.
        /// </summary>
        public record LocalCouchSummary(string IpAddress, int Port);

        public LocalCouchSummary LocalCouch { get; set; }
        public int ColumnCount { get; set; }
        public int SortOrderId { get; set; }
        public bool CanFlagOrderAsBeingMade { get; set; }
        public bool CanDisplayPendingTransactions { get; set; }
        public int PosFontSize { get; set; }
        public VirtualDevicePrinters ProductionPrinters { get; set; }
        public VirtualDevicePrinters PackingPrinters { get; set; }
    }
}
