#pragma warning disable 1591
using System.ComponentModel.DataAnnotations;

namespace AuraCloudInterface.Menus;

/// <summary>
/// Summary response to view variant summary.
/// </summary>
public class VariantSummary
{
    /// <summary>
    /// Gets or sets the ID of the variant.
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Gets or sets the name of the variant.
    /// </summary>
    public string Name { get; set; } = null!;

    /// <summary>
    /// Gets or sets the code of the variant.
    /// </summary>
    public string? Code { get; set; }

    /// <summary>
    /// Gets or sets the number of items for this variant.
    /// </summary>
    public int ItemsCount { get; set; }
    /// <summary>
    /// Gets or sets the order of this variant.
    /// </summary>
    public int? Order { get; set; }
}

#pragma warning restore 1591
