using AuraCloudInterface.Args.Base;

namespace AuraCloudInterface.Stock.Lists;

/// <summary>
/// Usage args for listing stock lists, a list to track the counts for specific stock items.
/// </summary>
public record ListStockListsArgs : BaseListArgs
{
    /// <summary>
    /// Indicates if the stock list has been archived, if true, only stock
    /// lists that have been archived will be listed.
    /// </summary>
    public bool? IsArchived { get; set; }
}
