using Destructurama.Attributed;

namespace AuraCloudInterface.Devices;

/// <summary>
/// AuthenticateResponse
/// </summary>
public class AuthenticateResponse
{
    /// <summary>
    /// The JWT token string which can be used with requests to AuraCloud API.
    /// Use in your request header: "Authentication: Bearer ${'{'}Token{'}'}"
    /// </summary>
    [LogMasked(PreserveLength = false, Text = "***MASKED***")]
    public string Token { get; set; }

    /// <summary>
    /// The device's primary store
    /// </summary>
    public StoreSummaryForDevice PrimaryStore { get; set; }

    /// <summary>
    /// Stores summaries for stores the device is supposed to trade on.
    /// </summary>
    public IEnumerable<StoreSummaryForDevice> Stores { get; set; }

    /// <summary>
    /// DateTime when the token will expire in UTC
    /// </summary>
    /// <example>"2030-09-23T18:29:35.7832661+00:00"</example>
    public DateTime ExpiresAt { get; set; }
}
