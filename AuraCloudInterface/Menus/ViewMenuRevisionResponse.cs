#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using AuraCloudInterface.Menus;
using IntegrationInterface.Menus.Aura;

namespace AuraCloudInterface.Menus;

/// <summary>
/// Get a Menu Revision.
/// </summary>
public class ViewMenuRevisionResponse
{
    /// <summary>
    /// Default constructor.
    /// </summary>
    public ViewMenuRevisionResponse()
    {
    }

    /// <summary>
    /// Create a view version of a Menu Revision.
    /// </summary>
    public ViewMenuRevisionResponse(ViewMenuRevisionResponse revision)
    {
        // Only RevisionSummary is copied; ItemsBySalesChannelId starts null and ItemsRemoved
        // starts at 0. While the map is null, the obsolete ItemsAdded, PricesChanged and
        // DetailsChanged read 0 through the null fallback. With counts {1: 3, 2: 4}, each reads 7.
        // A null revision argument throws NullReferenceException.
        RevisionSummary = revision.RevisionSummary;
    }

    /// <summary>
    /// Menu Revision info.
    /// </summary>
    public MenuRevisionSummary? RevisionSummary { get; set; }

    /// <summary>
    /// Number of Items associated with Sales Channel
    /// </summary>
    public Dictionary<int/*Sales Channel ID*/, int> ItemsBySalesChannelId { get; set; } = null!;

    /// <summary>
    /// Gets the total number of items across all sales channels.
    /// </summary>
    [Obsolete]
    public int ItemsAdded => ItemsBySalesChannelId?.Values.Sum() ?? 0;

    /// <summary>
    /// Gets the number of items removed between this revision and the revision before it.
    /// </summary>
    [Obsolete]
    public int ItemsRemoved { get; set; }

    /// <summary>
    /// Gets the total number of items across all sales channels.
    /// </summary>
    [Obsolete]
    public int PricesChanged => ItemsBySalesChannelId?.Values.Sum() ?? 0;

    /// <summary>
    /// Gets the total number of items across all sales channels.
    /// </summary>
    [Obsolete]
    public int DetailsChanged => ItemsBySalesChannelId?.Values.Sum() ?? 0;
}

#pragma warning restore 1591
