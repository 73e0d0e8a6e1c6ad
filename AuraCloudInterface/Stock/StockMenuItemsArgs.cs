/*
 * Holds a brand's stock menu-items request inputs (filters, search, status, paging and sort),
 * which ASP.NET Core model binding fills from the route and query string.
 */
using Microsoft.AspNetCore.Mvc;

namespace AuraCloudInterface.Stock;

public record StockMenuItemsArgs
{
    [FromRoute] public int BrandId { get; set; }
    /// <summary>
    /// Nullable ints stay null when their query parameter is absent.
    /// </summary>
    [FromQuery] public int? CategoryId { get; set; }
    [FromQuery] public int? VariationId { get; set; }
    [FromQuery] public int? MenuItemRecipeId { get; set; }
    [FromQuery] public int? StockItemId { get; set; }
    [FromQuery] public string Search { get; set; }
    [FromQuery] public string Status { get; set; }
    /// <summary>
    /// No default or range is set here.
    /// </summary>
    [FromQuery] public int? Page { get; set; }
    [FromQuery] public int? PageSize { get; set; }
    [FromQuery] public string VariantId { get; set; }
    [FromQuery] public string Sort { get; set; }
}
