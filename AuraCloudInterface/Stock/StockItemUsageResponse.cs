/*
 * Records for a stock item's usage reply: the item's id and name, the recipes that use it, and a
 * recipe total carried as its own field.
 */
using System.Collections.Generic;
using Destructurama.Attributed;
using SharedData;

namespace AuraCloudInterface.Stock;

[UsedImplicitly]
public record StockItemUsageResponse(
    int StockItemId,
    string StockItemName,
    IReadOnlyCollection<StockItemUsageEntry> UsedInRecipes,
    int TotalRecipes
);

/// <summary>
/// Quantity and LinkedTo are nullable, so an entry may leave either out.
/// </summary>
[UsedImplicitly]
public record StockItemUsageEntry(
    int RecipeId,
    string RecipeName,
    StockItemUsageResponseType RecipeType,
    decimal? Quantity,
    StockItemUsageLinkedEntity? LinkedTo
);

[UsedImplicitly]
public record StockItemUsageLinkedEntity(
    StockItemUsageLinkedEntityType Type,
    int Id,
    string Name
);
