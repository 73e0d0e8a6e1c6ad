#pragma warning disable 1591
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace AuraCloudInterface.Menus;

/// <summary>
/// Contains a list of <see cref="ViewOptionResponse.Items">Option Ids</see> to unarchive.
/// </summary>
public class UnArchiveOptionsRequest
{
    /// <summary>
    /// List of <see cref="ViewOptionResponse.Items">Option Ids</see> to unarchive.
    /// </summary>
    public IEnumerable<int> OptionIds { get; set; } = null!;

}

/// <summary>
/// Response from a <see cref="UnArchiveOptionsRequest">request</see> to unarchive Option(s).
/// </summary>
public class UnArchiveOptionsResponse
{
    /// <summary>
    /// This response carries no data, so receiving it is the whole result. The constructor takes no
    /// arguments so a serializer can create it from an empty JSON object.
    /// </summary>
    public UnArchiveOptionsResponse()
    {
    }

}

/// <summary>
/// Contains a list of <see cref="ViewMenuItemResponse.MenuItemId">Item Ids</see> to unarchive.
/// </summary>
public class UnArchiveMenuItemsRequest
{
    /// <summary>
    /// List of <see cref="ViewMenuItemResponse.MenuItemId">Item Ids</see> to unarchive.
    /// </summary>
    public IEnumerable<int> MenuItemIds { get; set; } = null!;

}

/// <summary>
/// Response from a <see cref="UnArchiveMenuItemsRequest">request</see> to unarchive Menu Item(s).
/// </summary>
public class UnArchiveMenuItemsResponse
{
    /// <summary>
    /// Like the option response, this has no members and exists only to signal completion.
    /// </summary>
    public UnArchiveMenuItemsResponse()
    {
    }

}

/// <summary>
/// Contains a list of Discount Ids to unarchive.
/// </summary>
public class UnArchiveDiscountsRequest
{
    /// <summary>
    /// List of Discount Ids to unarchive.
    /// </summary>
    public IEnumerable<int> DiscountIds { get; set; } = null!;

}

/// <summary>
/// Response from a <see cref="UnArchiveDiscountsRequest">request</see> to unarchive discount(s).
/// </summary>
public class UnArchiveDiscountsResponse
{
    /// <summary>
    /// Carries no data. An empty JSON object deserializes to this type.
    /// </summary>
    public UnArchiveDiscountsResponse()
    {
    }

}
/// <summary>
/// Contains a list of <see cref="MenuRevisionSummary.Id">Revision Ids</see> to unarchive.
/// </summary>
public class UnArchiveMenuRevisionsRequest
{
    /// <summary>
    /// List of <see cref="MenuRevisionSummary.Id">Revision Ids</see> to unarchive.
    /// </summary>
    public IEnumerable<int> RevisionIds { get; set; } = null!;

}

/// <summary>
/// Response from a <see cref="UnArchiveMenuRevisionsRequest">request</see> to unarchive Menu revisions(s).
/// </summary>
public class UnArchiveMenuRevisionsResponse
{
    /// <summary>
    /// Carries no data; callers learn only that the revision request finished.
    /// </summary>
    public UnArchiveMenuRevisionsResponse()
    {
    }

}

/// <summary>
/// Contains a list of <see cref="AuraCloudInterface.Menus.CategoryBase.Id">Category Ids</see> to unarchive.
/// </summary>
public class UnArchiveCategoriesRequest
{
    /// <summary>
    /// List of <see cref="AuraCloudInterface.Menus.CategoryBase.Id">Category Ids</see> to unarchive.
    /// </summary>
    public IEnumerable<int> CategoryIds { get; set; } = null!;

}

/// <summary>
/// Response from a <see cref="UnArchiveCategoriesRequest">request</see> to unarchive Categor(ies).
/// </summary>
public class UnArchiveCategoriesResponse
{
    /// <summary>
    /// Carries no data, matching the other unarchive responses.
    /// </summary>
    public UnArchiveCategoriesResponse()
    {
    }

}

#pragma warning restore 1591
