#pragma warning disable 1591
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace AuraCloudInterface.Menus;

/// <summary>
/// Each entry positions one option within a menu item's option list.
/// </summary>
public class UpdateMenuItemOptionListOrderRequest
{
    /// <summary>
    /// The list of options.
    /// </summary>
    public List<UpdateMenuItemOptionOrder> Items { get; set; } = null!;

}

/// <summary>
/// Order is nullable, so an entry with no Order value also un-sorts the option.
/// </summary>
public class UpdateMenuItemOptionOrder
{
    /// <summary>
    /// The Id  of the Option within the Menu Item to update.
    /// </summary>
    public int OptionId { get; set; }

    /// <summary>
    /// <para>The sorting order of this item within the Option List.</para>
    ///
    /// <para>Use null to un-sort this item back to the default location.</para>
    /// </summary>

    public int? Order { get; set; }
}

#pragma warning restore 1591
