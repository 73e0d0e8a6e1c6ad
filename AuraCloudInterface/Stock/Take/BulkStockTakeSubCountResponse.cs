/*
 * Reports the outcome of a bulk sub-count operation as processed and failed tallies plus a list of
 * errors.
 */
using Aura.Common.Models.Joins;

namespace AuraCloudInterface.Stock.Take;

public record BulkStockTakeSubCountResponse
{
    public int Processed { get; set; }

    public int Failed { get; set; }

    /// <summary>
    /// Starts as an empty list rather than null, so callers can enumerate it without a null check.
    /// </summary>
    public List<StockTakeSubCountError> Errors { get; set; } = new();
}
