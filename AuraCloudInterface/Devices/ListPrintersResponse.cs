namespace AuraCloudInterface.Devices;

/// <summary>
/// ListPrintersResponse
/// </summary>
public class ListPrintersResponse
{
    /// <summary>
    /// Printers
    /// </summary>
    public IEnumerable<PrinterSummary> Printers { get; set; }
}
