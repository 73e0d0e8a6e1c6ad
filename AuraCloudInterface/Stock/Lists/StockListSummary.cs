namespace AuraCloudInterface.Stock.Lists;

using AuraCloudInterface.Base;

/// <summary>
/// Information about a stock list.
/// </summary>
public class StockListSummary : EntityNameSummary
{
    /// <summary>
    /// The store Id this list is associated with.
    /// </summary>
    public string? StoreId { get; set; }

    /// <summary>
    /// Indicates whether this list has been archived.
    /// </summary>
    public bool IsArchived { get; set; }

    /// <summary>
    /// The identifier of the frequency this list uses.
    /// </summary>
    public int? FrequencyId { get; set; }

    /// <summary>
    /// The identifier of the frequency value this list uses.
    /// </summary>
    public int? FrequencyValueId { get; set; }

    /// <summary>
    /// How many stock items this list contains.
    /// </summary>
    public int StockItemCount { get; set; }
}
