namespace AuraCloudInterface.ExternalIntegration.Credentials;

/// <summary>
/// Brand configuration for Market Man integration
/// </summary>
public class MarketManBrandConfiguration
{
    /// <summary>
    /// Brand-level identifier; each store's counterpart is MarketManStoreConfiguration.BuyerGuid.
    /// </summary>
    public string ChainGuid { get; set; }
}
