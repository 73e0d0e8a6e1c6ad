using AuraCloudInterface.Constants;

namespace AuraCloudInterface.Devices;

/// <summary>
/// ActivateDeviceRequest
/// </summary>
public class ActivateDeviceRequest
{
    /// <summary>
    /// The activation code of the device requesting to pair
    /// </summary>
    public string ActivationCode { get; set; }

    /// <summary>
    /// DeviceType
    /// </summary>
    public DeviceType DeviceType { get; set; }

    /// <summary>
    /// StoreID
    /// </summary>
    public string StoreId { get; set; }

    /// <summary>
    /// The Virtual Device ID
    /// </summary>
    public int VirtualDeviceId { get; set; }

    /// <summary>
    /// Deactivate the currently active device from this till if it exists
    /// </summary>
    /// <example>false</example>
    public bool DeactivateExistingDeviceFromTill { get; set; } = false;
}
