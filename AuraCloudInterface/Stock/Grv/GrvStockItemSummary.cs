/*
 * Stock item as shown on a Grv: an optional code, plus a name and unit-of-measure name that start
 * empty and are marked DisallowNull for nullable analysis.
 */
using AuraCloudInterface.Base;
using System.Diagnostics.CodeAnalysis;

namespace AuraCloudInterface.Stock.Grv;

public class GrvStockItemSummary : EntitySummary
{
    /// <inheritdoc cref="StockItems.StockItemNumber"/>
    public string? Code { get; set; }

    /// <inheritdoc cref="StockItems.Name"/>
    [DisallowNull]
    public string Name { get; set; } = string.Empty;

    /// <inheritdoc cref="UnitOfMeasure.Name"/>
    [DisallowNull]
    public string UnitOfMeasureName { get; set; } = string.Empty;
}
