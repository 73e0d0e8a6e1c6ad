/*
 * Two field kinds, Text as 1 and Number as 2; 0 matches neither.
 */
namespace AuraCloudInterface.Devices
{
    public enum PrinterConnectivityTemplateFieldType
    {
        Text = 1,
        Number = 2,
    }
}
