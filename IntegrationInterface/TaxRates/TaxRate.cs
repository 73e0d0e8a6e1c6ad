using System;

namespace IntegrationInterface.TaxRates
{
    public class TaxRate
    {
        public int Id { get; set; }
        public string? Name { get; set; }
        public bool IncludedInDisplayPrice { get; set; }

        /// <summary>
        /// The single stored rate; Rate reads from here.
        /// </summary>
        public decimal CurrentRate { get; set; }

        /// <summary>
        /// DEPRECATED - use CurrentRate
        ///
        /// Implemented this way for backwards compatibility with existing PMS systems
        /// when renamed from Rate to CurrentRate.
        /// </summary>
        [Obsolete]
        public decimal Rate { get => CurrentRate; }
        
        public int Order { get; set; }
        public bool IncludedInLineItemsOnInvoice { get; set; }
        public string? AbbreviatedName { get; set; }
        public bool DisplayTaxIndicatorInLineItems { get; set; }
        public bool AutomaticallyAddToMenu { get; set; }
    }
}
