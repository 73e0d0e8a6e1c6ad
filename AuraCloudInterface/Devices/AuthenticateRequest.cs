using Destructurama.Attributed;

namespace AuraCloudInterface.Devices;

/// <summary>
/// AuthenticateRequest
/// </summary>
public class AuthenticateRequest
{
    /// <summary>
    /// The unique identifier of the POS device.
    /// </summary>
    public string DeviceId { get; set; }

    /// <summary>
    /// The password of the POS device.
    /// </summary>
    [LogMasked(PreserveLength = false, Text = "***MASKED***")]
    public string Password { get; set; }

    /// <summary>
    /// Device's serial number
    /// </summary>
    public string Serial { get; set; }

    /// <summary>
    /// Device's operating system name
    /// </summary>
    /// <example>Android</example>
    public string OS { get; set; }

    /// <summary>
    /// Device's operating system version.
    /// </summary>
    /// <example>BAKLAVA.1</example>
    public string OSVersion { get; set; }

    /// <summary>
    /// Device's application version.
    /// </summary>
    /// <example>1.0.0.0</example>
    public string ApplicationVersion { get; set; }
}
