#pragma warning disable 1591
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace AuraCloudInterface.Menus;

/// <summary>
/// Price update request.
/// </summary>
public class UpdatePriceRequest
{
    /// <summary>
    /// The list of menu options to update.
    /// </summary>
    public List<UpdatePrice> Items { get; set; } = null!;

    /// <summary>
    /// The sales channel id for the list of prices.
    /// </summary>
    public int? SalesChannelId { get; set; }

    /// <summary>
    /// The default sales channel id to be updated if the item does not exist for the giving sales channel.
    /// </summary>
    public int DefaultSalesChannelId { get; set; }
}

/// <summary>
/// Price item for update.
/// </summary>
public class UpdatePrice
{
    /// <summary>
    /// Gets or sets the option id to be updated.
    /// </summary>
    public int ItemId { get; set; }

    /// <summary>
    /// Gets or sets the new price.
    /// </summary>
    public decimal Price { get; set; }
}

#pragma warning restore 1591
