/*
 * Holds invoice contents for the fiscal printer: line items, optional tax lists and discount, and
 * delivery charge and totals with and without taxes.
 */
using System.Collections.Generic;

namespace IntegrationInterface.FiscalPrinter
{
    public class Basket
    {        
        public List<LineItem> LineItems { get; set; }
        /// <summary>
        /// Nullable, so check before iterating.
        /// </summary>
        public List<Taxation>? InvoiceTaxes { get; set; }
        public List<Taxation>? TotalTaxes { get; set; }
        public decimal? Discount { get; set; }
        public decimal DeliveryChargeIncludingTaxes { get; set; }
        public decimal DeliveryChargeExcludingTaxes { get; set; }
        public decimal TotalExcludingTaxes { get; set; }
        public decimal TotalIncludingTaxes { get; set; }
    }
    
    
}
