/*
 * Query-string filters for listing stock-take items with their sub-counts; each one is nullable,
 * so it stays null when left out of the query.
 */
using AuraCloudInterface.Args.Base;
using Microsoft.AspNetCore.Mvc;

namespace AuraCloudInterface.Stock.Take;

public record ListStockTakeItemsWithSubCountsArgs : ListArgs
{
    [FromQuery]
    public int? CategoryId { get; set; }

    [FromQuery]
    public int? StockListId { get; set; }

    [FromQuery]
    public int? SubCountId { get; set; }
}
