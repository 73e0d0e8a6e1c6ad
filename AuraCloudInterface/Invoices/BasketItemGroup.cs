/*
 * Groups basket items under an optional description, optional discount code, id and amount, and
 * optional prices with and without taxes.
 */
#nullable enable

using System.Collections.Generic;

namespace AuraCloudInterface.Invoices
{
    public class BasketItemGroup
    {
        public IEnumerable<BasketItem>? BasketItems { get; set; }
        
        public string? Description { get; set; }
        
        public string? DiscountCode { get; set; }
        
        public int? DiscountId { get; set; }
        
        public decimal? DiscountAmount { get; set; }

        public decimal? PriceIncludingTaxes { get; set; }

        public decimal? PriceExcludingTaxes { get; set; }

        /// <summary>
        /// Declared non-nullable but initialised with null!, so it stays null until it is assigned.
        /// </summary>
        public string Id { get; set; } = null!;
    }
}
