namespace AuraCloudInterface.Devices;

/// <summary>
/// Printer configuration field used to connect a printer to a device.
/// </summary>
public class PrinterConfigurationField
{
    /// <summary>
    /// Field name
    /// </summary>
    /// <example>Port</example>
    public string FieldName { get; set; }

    /// <summary>
    /// Field value
    /// </summary>
    /// <example>COM3</example>
    public string Value { get; set; }
}
