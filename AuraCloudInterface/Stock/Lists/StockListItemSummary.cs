namespace AuraCloudInterface.Stock.Lists;

/// <summary>
/// The ids of the items associated with a specific stock list.
/// </summary>
public class StockListItemSummary
{
    /// <summary>
    /// A unique identifier of the item (not the unique item Id).
    /// </summary>
    public int ItemId { get; set; }
}
