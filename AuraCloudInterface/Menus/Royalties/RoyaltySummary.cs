#pragma warning disable 1591
using AuraCloudInterface.Base;

namespace AuraCloudInterface.Menus.Royalties;

/// <summary>
/// RoyaltySummary.
/// </summary>
public class RoyaltySummary : EntityNameSummary
{
    /// <summary>
    /// Gets or sets a value whether the royalties are automatically added to the seller's menu.
    /// </summary>
    public bool AutomaticallyAddToMenu { get; set; }

    /// <summary>
    /// Gets or sets the CurrentRevision.
    /// </summary>
    public EffectiveFromTo<decimal>? CurrentRevision { get; set; }
}

#pragma warning restore 1591
