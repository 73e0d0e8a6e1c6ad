/*
 * Value-compared record pairing a device identifier with its serial number.
 */
namespace IntegrationInterface.Store
{
   public record Device(string DeviceId, string SerialNumber){}
}
