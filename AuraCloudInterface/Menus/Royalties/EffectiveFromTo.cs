#pragma warning disable 1591
using System;

namespace AuraCloudInterface.Menus.Royalties;

/// <summary>
/// EffectiveFromTo.
/// </summary>
/// <typeparam name="TValue">The type of the value.</typeparam>
public class EffectiveFromTo<TValue> : EffectiveFrom<TValue>
{
    /// <summary>
    /// Gets or sets the EndDate.
    /// </summary>
    public DateTime? EndDate { get; set; }
}

#pragma warning restore 1591
