namespace AuraCloudInterface.ExternalIntegration;

/// <summary>
///  Request to reset the job for store integration with external systems
/// </summary>
public class ResetIntegrationJobRequest
{
    /// <summary>
    /// Reset from timestamp
    /// </summary>
    public DateTime? ResetFromTimestampUtc { get; set; }
}
