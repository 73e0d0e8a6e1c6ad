namespace AuraCloudInterface.Devices;

/// <summary>
/// AddTillDrawerRequest
/// </summary>
public class AddTillDrawerRequest
{
    /// <summary>
    /// Till drawer name
    /// </summary>
    /// <example>Front of House Printer</example>
    public string Name { get; set; }

    /// <summary>
    /// The till drawer's parent device.
    /// </summary>
    /// <example>device-12345</example>
    public string AttachedToDeviceId { get; set; }

    /// <summary>
    /// The serial port the till drawer is plugged into.
    /// </summary>
    /// <example>COM1</example>
    public string SerialPortOnDevice { get; set; }

    /// <summary>
    /// The printer ID that the till drawer is connected to.
    /// </summary>
    public int? AttachedToPrinterId { get; set; }
}
