namespace AuraCloudInterface.Devices;

/// <summary>
/// ActivateDeviceResponse
/// </summary>
public class ActivateDeviceResponse { }
