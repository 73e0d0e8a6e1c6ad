/*
 * Read model for one stock item discard, pairing the item's code, name, unit and description with
 * its quantities and notes.
 */
using AuraCloudInterface.Base;

namespace AuraCloudInterface.Stock.ItemDiscard;

public class StockItemDiscardSummary : EntitySummary
{
    public DateTime Timestamp { get; set; }
    public int ItemId { get; set; }
    public string ItemCode { get; set; }
    public string ItemName { get; set; } = string.Empty;
    public string ItemUoM { get; set; } = string.Empty;
    public string? ItemDescription { get; set; }
    /// <summary>
    /// Both quantities are nullable here, so either may be absent.
    /// </summary>
    public decimal? PreppedQuantity { get; set; }
    public decimal? BulkQuantity { get; set; }
    public string? Notes { get; set; }
}
