using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace IntegrationInterface.FiscalPrinter
{
    public class LineItem
    {
        ///<summary>
        /// Item ID as stored in the item
        /// authority.
        /// </summary>
        public int? MenuItemId { get; set; }
        public string PluCode { get; set; }
        public string Description { get; set; }

        ///<summary>
        /// The quantity that has been
        /// issued.
        /// </summary>
        public decimal Quantity { get; set; }

        ///<summary>
        /// Unit price in currency without
        /// taxes
        /// </summary>
        public decimal UnitPriceExcludingTaxes { get; set; }

        ///<summary>
        /// Total amount for this line item
        /// excluding taxes.
        /// </summary>
        public decimal TotalExcludingTaxes { get; set; } 

        ///<summary>
        /// Total amount for this line item
        /// including taxes.
        /// </summary>
        public decimal TotalIncludingTaxes { get; set; } 

        ///<summary>
        /// The discount as calculated on the line item itself. 
        /// This is different from invoice-level discounts.
        /// </summary>
        public decimal? Discount { get; set; } 
        ///<summary>
        /// For single tax items this would be the name and
        /// type name of the tax.
        /// This is an object of Strings where keys are taxRateNames and values are taxTypeNames
        /// </summary>
        public object Taxes { get; set; }

        ///<summary>
        /// Multiple Items eg Mixed beverages
        /// </summary>
        [JsonIgnore]
        public IEnumerable<Taxation> _MultipleTaxes { get; set; }

        /// <summary>
        /// Nested items share this type, so a line item can hold a tree of sub-items.
        /// </summary>
        public IEnumerable<LineItem> Children { get; set; }
    }
}
