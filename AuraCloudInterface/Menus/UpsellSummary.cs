#pragma warning disable 1591
using System.ComponentModel.DataAnnotations;

namespace AuraCloudInterface.Menus;

/// <summary>
/// Upsell summary.
/// </summary>
public class UpsellSummary
{
    /// <summary>
    /// Gets or sets the ID of the upsell.
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Gets or sets the code of the upsell.
    /// </summary>
    public string? Code {get; set; }
}

#pragma warning restore 1591
