#pragma warning disable 1591
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using AuraCloudInterface.Common;
using AuraCloudInterface.Stock.MenuItems;

namespace AuraCloudInterface.Menus;

/// <summary>
/// Return with Stock Menu Items.
/// </summary>
public class ListStockMenuItemsResponse
{
    /// <summary>
    /// List of Items.
    /// </summary>
    public IEnumerable<StockMenuItemSummary> MenuItems { get; set; } = null!;

    /// <summary>
    /// Pagination information.
    /// </summary>
    public Pagination Pagination { get; set; } = null!;
}

#pragma warning restore 1591
