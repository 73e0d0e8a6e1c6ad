/*
 * Basket line with an optional menu item id, PLU code, decimal quantity and unit price. Children
 * nests items of the same type into a tree.
 */
using System.Collections.Generic;

namespace AuraCloudInterface.Payments;

public class BasketItem
{
    public int? MenuItemId { get; set; }

    public string PluCode { get; set; }

    public decimal Quantity { get; set; }

    public decimal UnitPrice { get; set; }

    public IEnumerable<BasketItem> Children { get; set; }
}
