namespace AuraCloudInterface.Devices;

/// <summary>
/// AddPrinterRequest
/// </summary>
public class AddPrinterRequest
{
    /// <summary>
    /// Printer name
    /// </summary>
    /// <example>Front of House Printer</example>
    public string Name { get; set; }

    /// <summary>
    /// Printer model
    /// </summary>
    /// <example>TM20</example>
    public string Model { get; set; }

    /// <summary>
    /// Printer connectivity type.
    /// </summary>
    /// <example>DeviceUsb</example>
    public PrinterConnectivityType ConnectivityType { get; set; }

    /// <summary>
    /// The printer's parent device.
    /// </summary>
    /// <example>device-12345</example>
    public string ConnectedToDeviceId { get; set; }

    /// <summary>
    /// Printer configuration key-value pairs. Check
    /// `api/v2/Device/Admin/GetConnectivityTemplates` for required fields
    /// </summary>
    public IEnumerable<PrinterConfigurationField> Configuration { get; set; }
}
