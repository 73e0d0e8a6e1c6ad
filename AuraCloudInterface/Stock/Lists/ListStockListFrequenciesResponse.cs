using AuraCloudInterface.Base;

namespace AuraCloudInterface.Stock.Lists;

/// <summary>
/// The reponse to a request to list the available stock list frequencies to assign to lists.
/// </summary>
public record ListStockListFrequenciesResponse : ItemsResponse<StockTakeFrequencySummary>
{
}
