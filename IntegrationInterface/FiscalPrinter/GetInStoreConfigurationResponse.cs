using System.Collections.Generic;

namespace IntegrationInterface.FiscalPrinter
{

    /// <summary>
    /// Represents the integration configuration in the embedded fiscal printer.
    /// There can only be one integration applying to a particular restaurant.
    /// </summary>
    public class GetInStoreConfigurationResponse
    {
        /// <summary>
        /// Fiscal printer integration
        /// </summary>
        public FiscalPrinterIntegrationPartner? FiscalPrinterIntegrationPartner { get; set; }
        /// <summary>
        /// Customized configuration for a restaurant
        /// </summary>
        public Dictionary<string, string>? Configuration { get; set; }
    }
}
