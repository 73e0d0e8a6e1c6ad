namespace AuraCloudInterface.Stock.Lists;

using AuraCloudInterface.Base;

/// <summary>
/// An object depicting the stock takes.
/// </summary>
public class StockTakeFrequencySummary : EntityNameSummary
{
    /// <summary>
    /// A dictionary of the frequency values and their descriptions.
    /// </summary>
    public Dictionary<int, string> Values { get; set; } = [];
}
