/*
 * List-level summary of a Grv, built on EntitySummary and using SupplierSummary from the Supplier
 * namespace. Most properties inherit their docs from the Grv entity. Beyond those it holds an item
 * count and optional nested views: the supplier, the related credit notes given both as bare ids
 * and as GrvRelatedSummary objects, and the parent Grv.
 */
using AuraCloudInterface.Base;
using AuraCloudInterface.Stock.Supplier;
using System.Diagnostics.CodeAnalysis;

namespace AuraCloudInterface.Stock.Grv;

public class GrvSummary : EntitySummary
{
    public DateTime GrvDate { get; set; }

    /// <inheritdoc cref="Grv.Entities.Grv.SupplierReference"/>
    public string? SupplierReference { get; set; }

    /// <inheritdoc cref="Grv.Entities.Grv.GrvNumber"/>
    public int GrvNumber { get; set; }

    /// <inheritdoc cref="Grv.Entities.Grv.TotalCostIncl"/>
    public decimal TotalCostIncl { get; set; }

    /// <inheritdoc cref="Grv.Entities.Grv.Notes"/>
    public string? Notes { get; set; }

    /// <inheritdoc cref="Grv.Entities.Grv.StockMovementAt"/>
    public DateTime StockMovementAt { get; set; }

    /// <inheritdoc cref="Grv.Entities.Grv.StockMovementBy"/>
    [DisallowNull]
    public string StockMovementBy { get; set; } = string.Empty;

    /// <inheritdoc cref="Grv.Entities.Grv.LockedAt"/>
    public DateTime? LockedAt { get; set; }

    /// <inheritdoc cref="Grv.Entities.Grv.LockedBy"/>
    [DisallowNull]
    public string? LockedBy { get; set; }

    /// <inheritdoc cref="Grv.Entities.Grv.StoreId"/>
    [DisallowNull]
    public string StoreId { get; set; } = string.Empty;

    /// <inheritdoc cref="Grv.Entities.Grv.Status"/>
    public GrvStatus Status { get; set; }

    /// <inheritdoc cref="Grv.Entities.Grv.PurchaseOrderNumber"/>
    public string? PurchaseOrderNumber { get; set; }

    /// <inheritdoc cref="Grv.Entities.Grv.TransactionType"/>
    public GrvTransactionType TransactionType { get; set; }

    /// <summary>
    /// Number of item lines; a plain int, so it reads 0 when never set.
    /// </summary>
    public int ItemCount { get; set; }

    /// <summary>
    /// Nullable nested supplier view from the Supplier namespace.
    /// </summary>
    public SupplierSummary? Supplier { get; set; }

    /// <inheritdoc cref="Grv.Entities.Grv.CashupData"/>
    public long? CashupDataId { get; set; }

    /// <inheritdoc cref="Grv.Entities.Grv.CashupData"/> 
    public decimal CashupDataAmount { get; set; }

    /// <inheritdoc cref="Grv.Entities.Grv.ParentGrvId"/>
    public int? ParentGrvId { get; set; }

    ///<inheritdoc cref="Grv.Entities.Grv.IsArchived"/>
    public bool IsArchived { get; set; }

    /// <inheritdoc cref="GrvRelatedSummary.Id"/>
    public IEnumerable<int>? RelatedCreditNoteIds { get; set; }

    /// <summary>
    /// Holds the credit notes as GrvRelatedSummary objects, beside RelatedCreditNoteIds, which
    /// gives only their ids; either can be null.
    /// </summary>
    public IEnumerable<GrvRelatedSummary>? RelatedCreditNotes { get; set; }

    /// <summary>
    /// Nested view of the parent Grv, alongside the bare ParentGrvId.
    /// </summary>
    public GrvRelatedSummary? ParentGrv { get; set; }
}
