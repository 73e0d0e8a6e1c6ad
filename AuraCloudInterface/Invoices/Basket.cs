/*
 * Holds an invoice's basket as optional item groups plus a separate optional item list; either may
 * be null.
 */
#nullable enable

using System.Collections.Generic;

namespace AuraCloudInterface.Invoices
{
    public class Basket
    {
        public IEnumerable<BasketItemGroup>? BasketGroups { get; set; }
        
        public IEnumerable<BasketItem>? BasketItems { get; set; }
    }
}
