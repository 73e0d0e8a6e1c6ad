#pragma warning disable 1591
using System;
using AuraCloudInterface.Base;

namespace AuraCloudInterface.Menus.Royalties;

/// <summary>
/// RoyaltyRevision.
/// </summary>
public class RoyaltyRevisionRequest :  Request
{
    /// <summary>
    /// Gets or sets the Percent.
    /// </summary>
    public decimal Percent { get; set; }

    /// <summary>
    /// Gets or sets the StoreId.
    /// </summary>
    public string? StoreId { get; set; }

    /// <summary>
    /// Gets or sets the EndDate.
    /// </summary>
    public DateTime? EndDate { get; set; }

    /// <summary>
    /// Gets or sets the EffectiveDate.
    /// </summary>
    public DateTime EffectiveDate { get; set; }
}

/// <summary>
/// RoyaltyRevisionSummary.
/// </summary>
public class RoyaltyRevisionSummary : EntitySummary
{
    /// <summary>
    /// Gets or sets the Percent.
    /// </summary>
    public decimal Percent { get; set; }

    /// <summary>
    /// Gets or sets the EffectiveDate.
    /// </summary>
    public DateTime EffectiveDate { get; set; }

    /// <summary>
    /// Gets or sets the StoreId.
    /// </summary>
    public string? StoreId { get; set; }

    /// <summary>
    /// Gets or sets the EndDate.
    /// </summary>
    public DateTime? EndDate { get; set; }
}

#pragma warning restore 1591
