/*
 * Summary of one line on a Grv, built on EntityNameSummary: it links to its Grv and an optional
 * item id, and carries nullable quantity and cost totals, tax rate ids, stock movements, returned
 * and fulfilled quantities, notes and an optional LastPurchaseSummary.
 */
using AuraCloudInterface.Base;
using System.Diagnostics.CodeAnalysis;

namespace AuraCloudInterface.Stock.Grv;

public class GrvItemSummary : EntityNameSummary
{
    /// <inheritdoc cref="GrvItem.GrvId"/>
    public int GrvId { get; set; }

    public int? ItemId { get; set; }

    /// <inheritdoc cref="GrvItem.Code"/>
    public string? Code { get; set; }

    /// <inheritdoc cref="GrvItem.Description"/>
    [DisallowNull]
    public string Description { get; set; } = string.Empty;

    public decimal? QuantityGrv { get; set; }

    public decimal? TotalCostExcl { get; set; }

    public decimal? TotalCostIncl { get; set; }

    public decimal? TotalTaxes { get; set; }

    /// <inheritdoc cref="GrvItem.UnitOfMeasureName"/>
    [DisallowNull]
    public string UnitOfMeasure { get; set; } = string.Empty;

    /// <inheritdoc cref="GrvItem.Order"/>
    public int Order { get; set; }

    public decimal? ModelUnitCost { get; set; }

    public IEnumerable<int>? ItemTaxRateIds { get; set; }

    /// <summary>
    /// Starts as an empty List; DisallowNull makes the compiler warn when null is assigned, but it
    /// does not stop a null at run time.
    /// </summary>
    [DisallowNull]
    public ICollection<StockMovementSummary> StockMovements { get; set; } = new List<StockMovementSummary>();

    public decimal? MaxGrvQuantity { get; set; }

    /// <summary>The total already covered in CreditNotes.</summary>
    public decimal? AlreadyReturnedQty { get; set; }

    public decimal? QuantityFulfilled { get; set; }

    public LastPurchaseSummary? LastPurchase { get; set; }

    public string? Notes { get; set; }

    public string? AiReceiptLine { get; set; }
}
