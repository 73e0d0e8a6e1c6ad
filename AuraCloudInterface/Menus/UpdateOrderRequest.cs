#pragma warning disable 1591
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace AuraCloudInterface.Menus;

/// <summary>
/// Order update request.
/// </summary>
public class UpdateOrderRequest
{
    /// <summary>
    /// The list of items.
    /// </summary>
    public List<UpdateOrder> Items { get; set; } = null!;
}

/// <summary>
/// Order item for update.
/// </summary>
public class UpdateOrder
{
    /// <summary>
    /// The Id of the item to update.
    /// </summary>
    public int ItemId { get; set; }

    /// <summary>
    /// The sorting order of this item.<para/>
    ///
    /// Use null to un-sort this item back to the default location.
    /// </summary>
    public int? Order { get; set; }
}

#pragma warning restore 1591
