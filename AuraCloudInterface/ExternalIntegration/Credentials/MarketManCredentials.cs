namespace AuraCloudInterface.ExternalIntegration.Credentials;

/// <summary>
/// Credentials for Market Man integration
/// </summary>
public class MarketManCredentials
{
    /// <summary>
    /// PartnerKey
    /// </summary>
    public string PartnerKey { get; set; }

    /// <summary>
    /// PartnerPassword
    /// </summary>
    public string PartnerPassword { get; set; }
}
