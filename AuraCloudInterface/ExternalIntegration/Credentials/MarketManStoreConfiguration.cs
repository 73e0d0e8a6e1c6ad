/*
 * Holds the store-level buyer GUID for the Market Man integration.
 */
namespace AuraCloudInterface.ExternalIntegration.Credentials;

public class MarketManStoreConfiguration
{
    public string BuyerGuid { get; set; }
}
