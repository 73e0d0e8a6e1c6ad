using AuraCloudInterface.Constants;

namespace AuraCloudInterface.ExternalIntegration;

/// <summary>
/// StoreIntegrationJobSummary
/// </summary>
public class StoreIntegrationJobSummary
{
    /// <summary>
    /// Id
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// Store id
    /// </summary>
    public string StoreId { get; set; }

    /// <summary>
    /// Is enabled
    /// </summary>
    public bool IsEnabled { get; set; } = false;

    /// <summary>
    /// Integration type
    /// </summary>
    public IntegrationTypes Type { get; set; }

    /// <summary>
    /// Job frequency
    /// </summary>
    public Frequencies Frequency { get; set; }

    /// <summary>
    /// Start time
    /// </summary>
    public DateTime? StartTime { get; set; }

    /// <summary>
    /// Last run
    /// </summary>
    public DateTime? LastRun { get; set; }

    /// <summary>
    /// Configuration
    /// </summary>
    public Dictionary<string, string> Configuration { get; set; }
}
