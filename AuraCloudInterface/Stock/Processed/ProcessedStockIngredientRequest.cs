/*
 * Positional record for one ingredient line in a processed stock request. Only CostExcl carries no
 * validation attribute.
 */
using System.ComponentModel.DataAnnotations;
using AuraCloudInterface.Attributes;

namespace AuraCloudInterface.Stock.Processed;


public record ProcessedStockIngredientRequest([Required][ValidId(ErrorMessage = "A stock item is required")] int ItemId, [Required] decimal ExpectedQuantity, [Required] decimal ActualQuantity, decimal CostExcl);
