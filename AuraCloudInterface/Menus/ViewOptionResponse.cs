#pragma warning disable 1591
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace AuraCloudInterface.Menus;

/// <summary>
/// Response for view Option by Id.
/// </summary>
public class ViewOptionResponse
{
    /// <summary>
    /// Declared non-nullable, yet left null when absent from the JSON.
    /// </summary>
    public IEnumerable<OptionItemSummary> Items { get; set; } = null!;
    public OptionSummary Summary { get; set; } = null!;
}

#pragma warning restore 1591
