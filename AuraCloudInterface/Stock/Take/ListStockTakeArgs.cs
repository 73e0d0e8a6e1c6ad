/*
 * Filters for listing stock takes, adding status, archive, top-N-by-date and item criteria to the
 * shared list arguments.
 */
using AuraCloudInterface.Args.Base;

namespace AuraCloudInterface.Stock.Take;

public record ListStockTakeArgs : ListArgs
{
    public StockTakeStatus? Status { get; set; }
    public bool? IsArchived { get; set; }
    public int? TakeTopNByDateDesc { get; set; }
    public int[] ItemIds { get; set; }
}
