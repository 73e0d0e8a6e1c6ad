namespace AuraCloudInterface.ExternalIntegration;

/// <summary>
/// ListIntegrationJobsForStoreResponse
/// </summary>
public class ListIntegrationJobsForStoreResponse
{
    /// <summary>
    /// Jobs
    /// </summary>
    public IEnumerable<StoreIntegrationJobSummary> Jobs { get; set; }
}
