#pragma warning disable 1591
using System.ComponentModel.DataAnnotations;

namespace AuraCloudInterface.Menus;

/// <summary>
/// Summary response to view variant value summary.
/// </summary>
public class VariantValueSummary
{
    /// <summary>
    /// Gets or sets the ID of the variant value.
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Gets or sets the variant ID this value belongs to.
    /// </summary>
    public int VariantId { get; set; }

    /// <summary>
    /// Gets or sets the order of the value within the variant.
    /// </summary>
    public int Order { get; set; }

    /// <summary>
    /// Gets or sets the name of the variant value.
    /// </summary>
    public string Name { get; set; } = null!;

    /// <summary>
    /// Gets or sets the name of the variant.
    /// </summary>
    public string VariantName { get; set; } = null!;
}

#pragma warning restore 1591
