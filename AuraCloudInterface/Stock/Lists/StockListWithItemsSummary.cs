namespace AuraCloudInterface.Stock.Lists;

/// <summary>
/// A Stock List with the Ids of Stock Items it contains.
/// </summary>
public class StockListWithItemsSummary : StockListSummary
{
    /// <summary>
    /// A list of the Ids of all Stock Items assigned to this Stock List.
    /// </summary>
    public IEnumerable<int> StockItemIds { get; set; } = [];
}
