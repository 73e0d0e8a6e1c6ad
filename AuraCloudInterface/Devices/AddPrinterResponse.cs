namespace AuraCloudInterface.Devices;

/// <summary>
/// AddPrinterResponse
/// </summary>
public class AddPrinterResponse
{
    /// <summary>
    /// ID of the newly added printer.
    /// </summary>
    /// <example>123</example>
    public int CreatedPrinterId { get; set; }
}
