/*
 * Short view of a Grv linked to another, used in GrvSummary for the parent Grv and related credit
 * notes, giving its number, status, archive flag and transaction type.
 */
using AuraCloudInterface.Base;
using System.Diagnostics.CodeAnalysis;

namespace AuraCloudInterface.Stock.Grv;

public class GrvRelatedSummary : EntitySummary
{
    /// <inheritdoc cref="Entities.Grv.GrvNumber"/>
    public int GrvNumber { get; set; }

    /// <inheritdoc cref="Entities.Grv.Status"/>
    public GrvStatus Status { get; set; }

    ///<inheritdoc cref="Entities.Grv.IsArchived"/>
    public bool IsArchived { get; set; }

    /// <inheritdoc cref="Entities.Grv.TransactionType"/>
    [DisallowNull]
    public GrvTransactionType? TransactionType { get; set; }
}
