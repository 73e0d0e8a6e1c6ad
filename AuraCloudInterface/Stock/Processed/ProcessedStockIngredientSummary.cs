/*
 * Holds one ingredient line of a processed stock entry, pairing expected and actual quantities
 * with costs. Its string fields start empty rather than null.
 */
namespace AuraCloudInterface.Stock.Processed;

public class ProcessedStockIngredientSummary
{
    public int ItemId { get; set; }
    public string ItemName { get; set; } = string.Empty;
    public string UnitOfMeasureName { get; set; } = string.Empty;
    public decimal ExpectedQuantity { get; set; }
    public decimal ActualQuantity { get; set; }
    public decimal CostExcl { get; set; }
    /// <summary>
    /// The FIFO cost and its update stamp are nullable, so an absent value stays separate from a
    /// zero cost.
    /// </summary>
    public decimal? FifoCostExcl { get; set; }
    public long? FifoCostExclUpdatedAt { get; set; }
    public decimal? CostAtUse { get; set; }
}
