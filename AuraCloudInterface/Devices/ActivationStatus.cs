/*
 * Three device activation states numbered 1 to 3; 0 matches none.
 */
namespace AuraCloudInterface.Devices
{
    public enum ActivationStatus
    {
        Pending = 1,

        Activated = 2,

        Expired = 3
    }
}
