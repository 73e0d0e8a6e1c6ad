/*
 * Request body for batched stock-take sub-count updates; model validation rejects a missing list,
 * an empty list, or more than 100 updates.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace AuraCloudInterface.Stock.Take;

public class BulkStockTakeSubCountRequest
{
    [Required]
    [MaxLength(100, ErrorMessage = "Maximum 100 updates allowed per batch")]
    [MinLength(1, ErrorMessage = "At least one update is required")]
    public List<StockTakeSubCountUpdate>? Updates { get; set; }
}
