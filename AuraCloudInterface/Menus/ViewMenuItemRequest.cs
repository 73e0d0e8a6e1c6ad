#pragma warning disable 1591
using System;
using System.ComponentModel.DataAnnotations;

namespace AuraCloudInterface.Menus;

/// <summary>
/// Request a view for a single menu item.
/// </summary>
public class ViewMenuItemRequest
{

    /// <summary>
    /// ID of the brand to get the menu from.
    /// </summary>
    public int BrandId { get; set; }

    /// <summary>
    /// ID of the item to load.
    /// </summary>
    public int MenuItemId { get; set; }

    /// <summary>
    /// Gets or sets whether to exclude unpublished items.
    /// </summary>
    public bool ExcludeUnpublished { get; set; }

    /// <summary>
    /// Gets or sets whether to exclude published items.
    /// </summary>
    public bool ExcludePublished { get; set; }

    /// <summary>
    /// Gets or sets whether to limit results to only those created by the authenticated login.
    /// </summary>
    public int? OnlyIncludeLoginId { get; set; }

    /// <summary>
    /// Gets or sets date/time in UTC that the time span to include edits starts at.
    /// </summary>
    public DateTime? EditStartDateUtc { get; set; }

    /// <summary>
    /// Gets or sets date/time in UTC that the time span to include edits ends at.
    /// </summary>
    public DateTime? EditEndDateUtc { get; set; }

    /// <summary>
    /// Gets or sets date/time in UTC that the time span to include published revisions starts at.
    /// </summary>
    public DateTime? ActiveStartDateUtc { get; set; }

    /// <summary>
    /// Gets or sets date/time in UTC that the time span to include published revisions ends at.
    /// </summary>
    public DateTime? ActiveEndDateUtc { get; set; }

    /// <summary>
    /// Gets or sets the page of revisions to return.
    /// </summary>
    public int RevisionPage { get; set; }

    /// <summary>
    /// Gets or sets the page of prices to return.
    /// </summary>
    public int PricePage { get; set; }

}

#pragma warning restore 1591
