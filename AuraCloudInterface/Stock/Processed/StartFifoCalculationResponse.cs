namespace AuraCloudInterface.Stock.Processed;

/// <summary>
/// Response ID for pending Fifo cost calculation for P/S stock based on daily use of Ingredient.
/// </summary>
public record StartFifoCalculationResponse(string CalculationId, FifoCalculationStatus Status);
