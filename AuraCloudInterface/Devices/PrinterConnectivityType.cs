/*
 * Four printer connection kinds numbered 1 to 4; 0 matches none.
 */
namespace AuraCloudInterface.Devices
{
    public enum PrinterConnectivityType
    {
        Serial = 1,
        LPT = 2,
        Ethernet = 3,
        Usb = 4
    }
}
