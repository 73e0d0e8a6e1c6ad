/*
 * Records ingredient quantities and costs at use for one manufactured batch.
 */
using System.Collections.Generic;

namespace AuraCloudInterface.Stock.Processed
{
	public record ManufacturingFifoIngredient(int ItemId, decimal CostAtUse, decimal ExpectedQuantity, decimal ActualQuantity);
	/// <summary>
	/// Both batch-level cost totals are nullable, so they may be absent.
	/// </summary>
	public record ManufacturingFifoBatchData(
		IReadOnlyList<ManufacturingFifoIngredient> Ingredients,
		decimal? BatchUnitCostAtUse,
		decimal? TotalIngredientsCostAtUse);
}
