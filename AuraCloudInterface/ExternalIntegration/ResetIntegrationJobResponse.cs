namespace AuraCloudInterface.ExternalIntegration;

/// <summary>
/// ResetIntegrationJobResponse
/// </summary>
public class ResetIntegrationJobResponse
{
    /// <summary>
    /// Succeeded
    /// </summary>
    public bool Succeeded { get; set; }

    /// <summary>
    /// Reset until timestamp
    /// </summary>
    public DateTime ResetUntilTimestamp { get; set; }

    /// <summary>
    /// Errors
    /// </summary>
    public IList<string> Errors { get; set; }
}
