/*
 * Syncs tax rates keyed by int, a constant schema version, and tax-rate id settings.
 */
using System.Collections.Generic;

namespace IntegrationInterface.TaxRates
{
    public class TaxRateList : SyncModel
    {
        public string SchemaVersion => "1.4.0";
        public Dictionary<int, TaxRate> TaxRates { get; set; } = new();
        public int VATTaxRateId { get; set; } = 0;
        /// <summary>
        /// Defaults to an empty list, not null.
        /// </summary>
        public IEnumerable<int> DeliveryChargeTaxRateIds { get; set; } = new List<int>();
    }
}
