/*
 * Holds the shared fields of a Grv line item; CreateGrvItemRequest and UpdateGrvItemRequest add
 * nothing, so both carry exactly these.
 */
namespace AuraCloudInterface.Stock.Grv;

public abstract class BaseGrvItemRequest
{
    /// <summary>
    /// Nullable, so a line need not name an item.
    /// </summary>
    public int? ItemId { get; set; }
    public decimal QuantityGRV { get; set; }
    public decimal TotalCostExcl { get; set; }
    public decimal TotalCostIncl { get; set; }
    public decimal TotalTaxes { get; set; }
    public decimal? QuantityFulfilled { get; set; }
    public string? Notes { get; set; }
    public int Order { get; set; }
    public string? AiReceiptLine { get; set; }
}
