namespace AuraCloudInterface.Devices;

/// <summary>
/// TillDrawerSummary
/// </summary>
public class TillDrawerSummary
{
    /// <summary>
    /// Id
    /// </summary>
    /// <example>1</example>
    public int Id { get; set; }

    /// <summary>
    /// Name
    /// </summary>
    /// <example>Front of House Till Drawer</example>
    public string Name { get; set; }

    /// <summary>
    /// The printer ID which the till drawer is connected to.
    /// </summary>
    public int? AttachedToPrinterId { get; set; }

    /// <summary>
    /// The device ID which the till drawer is connected to.
    /// </summary>
    /// <example>device-123</example>
    public string AttachedToDeviceId { get; set; }

    /// <summary>
    /// The serial port the till drawer is plugged into.
    /// </summary>
    /// <example>COM1</example>
    public string SerialPortOnDevice { get; set; }
}
