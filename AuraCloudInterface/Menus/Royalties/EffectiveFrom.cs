#pragma warning disable 1591
using System;

namespace AuraCloudInterface.Menus.Royalties;

/// <summary>
/// EffectiveFrom.
/// </summary>
/// <typeparam name="TValue">The type of the value.</typeparam>
public class EffectiveFrom<TValue>
{
    /// <summary>
    /// Gets or sets the Id.
    /// </summary>
    public int? Id { get; set; }

    /// <summary>
    /// Gets or sets the Value.
    /// </summary>
    public TValue Value { get; set; } = default!;

    /// <summary>
    /// Gets or sets the EffectiveDate.
    /// </summary>
    public DateTime? EffectiveDate { get; set; }
}

#pragma warning restore 1591
