/*
 * One basket entry with a required string id, a decimal quantity, an eat-in flag and optional line
 * items.
 */
#nullable enable

using System.Collections.Generic;

namespace AuraCloudInterface.Invoices
{
    public class BasketItem
    {
        public string Id { get; set; } = null!;

        public decimal Quantity { get; set; }

        public bool EatIn { get; set; }

        public IEnumerable<LineItem>? LineItems { get; set; }
    }
}
