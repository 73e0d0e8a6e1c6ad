#pragma warning disable 1591
using System.ComponentModel.DataAnnotations;
using IntegrationInterface.Menus.Aura;

namespace AuraCloudInterface.Menus;

/// <summary>
/// Applies one MenuItemSorting setting rather than per-item positions.
/// </summary>
public class UpdateMenuItemOrderRequest
{
    /// <summary>
    /// The Order Setting to apply to the items.
    /// </summary>
    public MenuItemSorting Order { get; set; }

}

/// <summary>
/// Carries no data.
/// </summary>
public class UpdateMenuItemOrderResponse
{
}
#pragma warning restore 1591
