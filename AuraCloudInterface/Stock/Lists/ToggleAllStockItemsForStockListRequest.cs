namespace AuraCloudInterface.Stock.Lists;

/// <summary>
/// Request to ToggleAll Stock Items to or from a Stock List in one POST call.
/// </summary>
/// <param name="AddAll">When True, all matching Stock Items will be added to the Stock List, otherwise all matching Stock Items will be removed from the Stock List.</param>
/// <param name="Search">Optional search string to match any partial PLU codes, Bin Numbers or Stock Item Names for the set of Stock Items to toggle.</param>
/// <param name="StockCategoryId">Optional Stock Category Id to restrict the Search to only include Stock Items in this Category.</param>
public record ToggleAllStockItemsForStockListRequest(
    bool AddAll,
    string? Search = null,
    int? StockCategoryId = null);
