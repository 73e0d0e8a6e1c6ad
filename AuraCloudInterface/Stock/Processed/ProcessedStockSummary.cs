/*
 * Describes one processed stock entry for a store as an EntitySummary. It covers the produced
 * item, batch counts and quantities, cost totals including FIFO figures, and posting, archive and
 * lock details. Its ingredient lines are held as ProcessedStockIngredientSummary objects. Most
 * text fields start empty, and nullable fields keep unset values apart from zero.
 */
using AuraCloudInterface.Base;

namespace AuraCloudInterface.Stock.Processed;

public class ProcessedStockSummary : EntitySummary
{
    public string StoreId { get; set; }
    public string BatchReference { get; set; } = string.Empty;
    public int ItemId { get; set; }
    public string ItemCode { get; set; } = string.Empty;
    public string ItemName { get; set; } = string.Empty;
    public string ItemCategoryName { get; set; } = string.Empty;
    public string ItemUnitOfMeasureName { get; set; } = string.Empty;
    public int? MasterRecipeId { get; set; }
    public long Timestamp { get; set; }
    public decimal NumberOfBatches { get; set; }
    public decimal QuantityPerBatch { get; set; }
    public decimal ActualTotalQuantity { get; set; }
    public decimal TotalCostExcl { get; set; }
    public decimal? TotalFifoCostExcl { get; set; }
    public long? TotalFifoCostExclUpdatedAt { get; set; }
    public decimal? BatchUnitCostAtUse { get; set; }
    public decimal? TotalIngredientsCostAtUse { get; set; }
    public long? FifoCalculationId { get; set; }
    /// <summary>
    /// Starts as "current" when not assigned, unlike FifoCalculationError, which stays null.
    /// </summary>
    public string FifoCalculationStatus { get; set; } = "current";
    public string Notes { get; set; }
    public int? PostedByUserId { get; set; }
    public long? PostedTimestamp { get; set; }
    /// <summary>
    /// New instances default to the Scratch template type unless the caller assigns another.
    /// </summary>
    public ProcessedStockTemplateType TemplateType { get; set; } = ProcessedStockTemplateType.Scratch;
    public ProcessedStockStatus Status { get; set; }
    public string? FifoCalculationError { get; set; }
    public string? RequestReference { get; set; }
    public bool IsArchived { get; set; }
    public string? ArchivedReason { get; set; }
    /// <summary>
    /// Has no initializer, so Ingredients is null until assigned and should be checked before
    /// iterating.
    /// </summary>
    public List<ProcessedStockIngredientSummary> Ingredients { get; set; }

    public ProcessedStockType ProcessedStockType { get; set; }

    public int? ProcessedStockId { get; set; }

    /// <summary>
    /// All four lock fields are nullable and start null.
    /// </summary>
    public long? LockedAt { get; set; }
    public long? LockExpiresAt { get; set; }
    public string? LockedBy { get; set; }
    public int? LockedByUserId { get; set; }
}
