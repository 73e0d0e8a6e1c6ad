/*
 * Entity for one priced line of a basket item, linked to kitchen-step basket sets and to amounts
 * per tax rate. The constructor starts both collections empty, so a new item accepts links at
 * once.
 */
using System.Collections.Generic;

namespace Aura.Invoicing.Shared.Db
{
    public partial class LineItem
    {
        public LineItem()
        {
            KitchenStepBasketSetLineItems = new List<KitchenStepBasketSetLineItem>();
            LineItemTaxations = new List<LineItemTaxation>();
        }

        public long Id { get; set; }
        public long BasketItemId { get; set; }
        public string DeviceItemId { get; set; } = null!;
        public string? PluCode { get; set; }
        public string Name { get; set; } = null!;
        public int Order { get; set; }
        public decimal PriceIncludingTaxes { get; set; }
        public bool IsVatExempt { get; set; }
        public int? MenuItemId { get; set; }
        /// <summary>
        /// Nullable, unlike PriceIncludingTaxes, so only the gross price always carries a value.
        /// </summary>
        public decimal? PriceExcludingTaxes { get; set; }
        public string? CategoryName { get; set; }

        public virtual BasketItem BasketItem { get; set; } = null!;
        public virtual ICollection<KitchenStepBasketSetLineItem> KitchenStepBasketSetLineItems { get; set; }
        public virtual ICollection<LineItemTaxation> LineItemTaxations { get; set; }
    }
}
