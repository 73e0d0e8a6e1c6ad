namespace AuraCloudInterface.Devices;

/// <summary>
/// PrinterSummary
/// </summary>
public class PrinterSummary
{
    /// <summary>
    /// Id
    /// </summary>
    /// <example>1</example>
    public int Id { get; set; }

    /// <summary>
    /// Name
    /// </summary>
    /// <example>Front of House Printer</example>
    public string Name { get; set; }

    /// <summary>
    /// Model
    /// </summary>
    /// <example>TM20</example>
    public string Model { get; set; }

    /// <summary>
    /// The printer connectivity type.
    /// </summary>
    /// <example>DeviceUsb</example>
    public PrinterConnectivityType ConnectivityType { get; set; }

    /// <summary>
    /// The printer's parent device.
    /// </summary>
    /// <example>device-12345</example>
    public string ConnectedToDeviceId { get; set; }

    /// <summary>
    /// Printer configuration fields.
    /// </summary>
    public IEnumerable<PrinterConfigurationField> Configuration { get; set; }

    /// <summary>
    /// Whether the printer record is enabled.
    /// </summary>
    public bool IsEnabled { get; set; }

    /// <summary>
    /// LastUpdatedAt
    /// </summary>
    public DateTime LastUpdatedAt { get; set; }

    /// <summary>
    /// LastUpdatedByUserId
    /// </summary>
    public string LastUpdatedByUserId { get; set; }
}
