/*
 * Response returned after a fiscal printer is configured; it has no fields.
 */
namespace AuraCloudInterface.FiscalPrinters
{
    public class ConfigureFiscalPrinterResponse
    {
    }
}
