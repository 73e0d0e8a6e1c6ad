/*
 * Configures a fiscal printer for one integration partner, with an enabled flag, an optional
 * client endpoint and key-value configuration entries.
 */
using AuraCloudInterface.Base;
using IntegrationInterface.FiscalPrinter;
using System.Collections.Generic;

namespace AuraCloudInterface.FiscalPrinters
{
    public class ConfigureFiscalPrinterRequest
    {
        public FiscalPrinterIntegrationPartner Partner { get; set; }
        public bool IsEnabled { get; set; }
        public string? ClientEndpoint { get; set; }
        /// <summary>
        /// Starts as an empty list, so entries can be added without a null check.
        /// </summary>
        public ICollection<DataKeyValue> Configuration { get; set; } = new List<DataKeyValue>();
    }
}
