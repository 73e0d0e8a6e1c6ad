/*
 * Response for viewing a menu, pairing the active revision summary with the menu data; either may
 * be null.
 */
#pragma warning disable 1591
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using AuraCloudInterface.Menus;
using IntegrationInterface.Menus.Aura;

namespace AuraCloudInterface.Menus;

/// <summary>
/// Response for view menu.
/// </summary>
public class ViewMenuResponse
{
    public MenuRevisionSummary? ActiveRevision { get; set; }
    public AuraMenu? Menu { get; set; }
}

#pragma warning restore 1591
