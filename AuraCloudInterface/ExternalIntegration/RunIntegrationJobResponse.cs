namespace AuraCloudInterface.ExternalIntegration;

/// <summary>
/// RunIntegrationJobResponse
/// </summary>
public class RunIntegrationJobResponse
{
    /// <summary>
    /// Succeeded
    /// </summary>
    public bool Succeeded { get; set; }

    /// <summary>
    /// Result
    /// </summary>
    public string Result { get; set; }
}
