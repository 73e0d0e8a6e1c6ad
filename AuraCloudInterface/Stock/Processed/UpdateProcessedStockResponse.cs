using AuraCloudInterface.Base;

namespace AuraCloudInterface.Stock.Processed;

/// <summary>
/// Updated Status of target Processed Stock that has been updated, and calculated Timestamp that Processed Stock was posted.
/// </summary>
public class UpdateProcessedStockResponse : UpdateResponse
{
    public ProcessedStockStatus Status { get; set; }

    /// <summary>
    /// Timestamp of DayHeader for which the stock item was posted as Done, only if this is the case
    /// </summary>
    public long? PostedTimestamp { get; set; }

    /// <summary>
    /// Declaring the two-argument constructor removes the implicit parameterless one, so this keeps
    /// an empty instance constructible.
    /// </summary>
    public UpdateProcessedStockResponse() {}

    public UpdateProcessedStockResponse(ProcessedStockStatus status, long? postedTimestamp)
    {
        Status = status;
        PostedTimestamp = postedTimestamp;
    }
}
