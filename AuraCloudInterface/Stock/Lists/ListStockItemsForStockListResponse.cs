using AuraCloudInterface.Stock.Items;

namespace AuraCloudInterface.Stock.Lists;

/// <summary>
/// The response to a request to list stock items for an stock list.
/// </summary>
public class ListStockItemsForStockListResponse : PagedResult<StockItemLookupSummary>
{
    /// <summary>
    /// Indicates the total number of selected items this list contains.
    /// </summary>
    public int TotalSelected { get; set; }
}
