using AuraCloudInterface.Constants;

namespace AuraCloudInterface.Devices;

/// <summary>
/// DeviceMapping
/// </summary>
public class DeviceMapping
{
    /// <summary>
    /// The Device Id used to identity devices in the cloud.
    /// </summary>
    public string DeviceId { get; set; } = string.Empty;

    /// <summary>
    /// The SerialNumber used to identity devices which have power cycled in the cloud.
    /// </summary>
    public string SerialNumber { get; set; } = string.Empty;

    /// <summary>
    /// The unique numeric id for a device by name e.g. Till1 => 1
    /// </summary>
    public int VirtualDeviceId { get; set; }

    /// <summary>
    /// DeviceType
    /// </summary>
    public DeviceType DeviceType { get; set; }

    /// <summary>
    /// Whether the device record is enabled
    /// </summary>
    public bool? IsEnabled { get; set; }

    /// <summary>
    /// LastSeen
    /// </summary>
    public DateTimeOffset? LastSeen { get; set; }
}
