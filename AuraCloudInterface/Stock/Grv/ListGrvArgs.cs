using AuraCloudInterface.Args.Base;
using System.ComponentModel.DataAnnotations;

namespace AuraCloudInterface.Stock.Grv;

/// <summary>
/// Record equality compares StatusIds and ItemIds by array reference, not content. The date bounds
/// form a half-open range, so a receipt exactly at ToDateTime is left out.
/// </summary>
public record ListGrvArgs : ListArgs
{
    /// <summary>
    /// The earliest <see cref="Grv.Entities.Grv.GrvDateTime"/> of the GrvS to return.
    /// Inclusive. Applies regardless of <see cref="ListArgs.TimezoneOffsetMinutes"/>.
    /// Defaults to <see cref="DateOnly.FromDateTime">DateOnly.FromDateTime(<see cref="DateTime.Now"/>)</see>
    /// </summary>
    public DateTime? FromDateTime { get; set; }

    /// <summary>
    /// The lastest <see cref="Grv.Entities.Grv.GrvDateTime"/> of the GrvS to return.
    /// Exclusive. Applies regardless of <see cref="ListArgs.TimezoneOffsetMinutes"/>.
    /// Defaults to 100 years after the current date.
    /// </summary>
    public DateTime? ToDateTime { get; set; }

    /// <summary>
    /// Defaults to all statuses.
    /// </summary>
    public int[]? StatusIds { get; set; }

    public int? SupplierId { get; set; }

    public int? StockItemId { get; set; }

    public GrvTransactionType? TransactionType { get; set; }

    public bool? IsArchived { get; set; }

    /// <summary>
    /// Defaults to <see langword="false"/>
    /// </summary>
    public bool IncludeRelatedSummaries { get; set; } = false;

    /// <summary>
    /// Just a Performance Consideration (Sorting is likely an expensive operation
    /// because the Dto needs to be Created first), add Ordering only when needed.
    /// Defaults to <see langword="false"/>
    /// </summary>
    public bool AreRelatedSummariesSortedDesc { get; set; } = false;

    /// <summary>Exact match when provided.</summary>
    public int? GrvNumber { get; set; }

    /// <summary>
    /// Case-insensitive partial match.
    /// </summary>
    [DataType(DataType.Text)]
    public string? PurchaseOrderNumber { get; set; }

    public int[]? ItemIds { get; set; }
}
