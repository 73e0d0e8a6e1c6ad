/*
 * Holds one FIFO cost layer: quantity, unit and total cost, source.
 */
namespace AuraCloudInterface.Stock.Processed
{
	public record FifoLayer(decimal Quantity, decimal UnitCost, decimal TotalCost, string SourceReference);
}
