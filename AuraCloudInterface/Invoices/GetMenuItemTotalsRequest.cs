/*
 * Asks for menu item quantity totals between From and To for the listed menu item ids.
 */
using System;
using System.Collections.Generic;

namespace AuraCloudInterface.Invoices
{
    public class GetMenuItemTotalsRequest
    {
        public DateTime From { get; set; }
        public DateTime To { get; set; }
        public List<int> MenuItemIds { get; set; }
    }
}
