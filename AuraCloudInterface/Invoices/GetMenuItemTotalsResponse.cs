/*
 * Returns four maps keyed by menu item id, giving decimal quantities sold and wasted, split into
 * eat-in and take-away.
 */
using System.Collections.Generic;

namespace AuraCloudInterface.Invoices
{
    public class GetMenuItemTotalsResponse
    {
        public Dictionary<int, decimal> TotalQuantitySoldByMenuItemIdEatIn { get; set; }
        public Dictionary<int, decimal> TotalQuantityWastedByMenuItemIdEatIn { get; set; }
        public Dictionary<int, decimal> TotalQuantitySoldByMenuItemIdTakeAway { get; set; }
        public Dictionary<int, decimal> TotalQuantityWastedByMenuItemIdTakeAway { get; set; }
    }
}
