namespace AuraCloudInterface.Constants;

/// <summary>
/// The kind of device a device id is paired as.
/// </summary>
public enum DeviceType
{
    Till = 1,
    KitchenDisplayScreen = 2,
    OrderNumberScreen = 3
}
