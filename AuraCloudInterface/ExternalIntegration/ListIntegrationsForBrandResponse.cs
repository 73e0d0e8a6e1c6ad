namespace AuraCloudInterface.ExternalIntegration;

/// <summary>
/// ListIntegrationsForBrandResponse
/// </summary>
public class ListIntegrationsForBrandResponse
{
    /// <summary>
    /// Integrations
    /// </summary>
    public IEnumerable<IntegrationSummary> Integrations { get; set; }
}
