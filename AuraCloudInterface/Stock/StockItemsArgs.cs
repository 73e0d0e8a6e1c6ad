/*
 * Binds the query for listing a brand's stock items in ASP.NET Core MVC. The brand comes from the
 * route and every other field from the query string. Each nullable filter stays null when its
 * parameter is absent.
 */
using Microsoft.AspNetCore.Mvc;

namespace AuraCloudInterface.Stock;

public record StockItemsArgs {
    [FromRoute]
    public int BrandId { get; set; }

    [FromQuery]
    public int? CategoryId { get; set; }

    [FromQuery]
    public int? StockTypeId { get; set; }

    [FromQuery]
    public int? Page { get; set; }

    [FromQuery]
    public int? PageSize { get; set; }

    [FromQuery]
    public string? Search { get; set; }

    [FromQuery]
    public string? Sort { get; set; }

    [FromQuery]
    public string? StoreId { get; set; }

    [FromQuery]
    public int? StockListId { get; set; }

    [FromQuery]
    public int? StockTakeId { get; set; }

    [FromQuery]
    public bool? IsArchived { get; set; }

    /// <summary>
    /// Repeated query keys bind into this array, so ?StockItemIds=3&amp;StockItemIds=7 gives [3,
    /// 7].
    /// </summary>
    [FromQuery]
    public int[]? StockItemIds { get; set; }

    [FromQuery]
    public int? SubCountId { get; set; }

    /// <summary>
    /// MVC binds this enum from either its member name or its numeric value.
    /// </summary>
    [FromQuery]
    public Stock.Processed.ProcessedStockType? ProcessedStockType { get; set; }

    [FromQuery]
    public ItemSourceFilter? ItemSourceFilter { get; set; }

    [FromQuery]
    public bool? HasRecipe { get; set; }

    [FromQuery]
    public int? StockItemId { get; set; }

    [FromQuery]
    public int? RecipeId { get; set; }
}
