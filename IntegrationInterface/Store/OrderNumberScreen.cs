/*
 * Mutable record of an order number screen's settings, including its device, local couch endpoint
 * and lists of till, invoice type and sales channel IDs.
 */
using System.Collections.Generic;

namespace IntegrationInterface.Store
{
    public record OrderNumberScreen
    {
        public string Name { get; set; } = string.Empty;
        public bool IsEnabled { get; set; }
        public bool IsArchived { get; set; }
        public string Theme { get; set; }
        public Device Device { get; set; }

        public record LocalCouchSummary(string IpAddress, int Port);
        public LocalCouchSummary LocalCouch { get; set; }
        public int PosFontSize { get; set; }
        /// <summary>
        /// Record equality compares these lists by reference for arrays and lists.
        /// </summary>
        public IEnumerable<int> VirtualDeviceTillIds { get; set; }
        public IEnumerable<int> InvoiceTypeIds { get; set; }
        public IEnumerable<int> SalesChannelIds { get; set; }
    }
}
