#pragma warning disable 1591
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace AuraCloudInterface.Menus;

/// <summary>
/// Response for view variant by Id.
/// </summary>
public class ViewVariantResponse
{
    /// <summary>
    /// Declared non-nullable, yet left null when absent from the JSON.
    /// </summary>
    public IEnumerable<VariantValueSummary> Values { get; set; } = null!;
    public VariantSummary Summary { get; set; } = null!;
}

#pragma warning restore 1591
