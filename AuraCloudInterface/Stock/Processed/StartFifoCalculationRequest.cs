namespace AuraCloudInterface.Stock.Processed;

/// <summary>
/// Request for turning on Processed Stock based on Fifo Template by Asynchronous Job for using Daily Ingredients History to calculate costs for use when posting Processed Stock items.
/// </summary>
/// <param name="EffectiveTimestamp">The Timestamp of the last day the Processed Stock should count daily snapshots to inform Fifo value cost calculations for.</param>
/// <param name="Request">Request containing Processed Stock ids and their target Menu Item ids and the Ingredients and Unit of Measure for each those have, so Aura Cloud can calculate the value of each processed stock item from Ingredients with pre-calculated fifo costs from daily use history.</param>
/// <param name="CalculationId">Optional ID for distinguishing different calculations for retrieval by id.</param>
public record StartFifoCalculationRequest(
    long EffectiveTimestamp,
    FifoIngredientCostsRequest Request,
    string? CalculationId = null);
