/*
 * Two user kinds, portal and POS, numbered 1 and 2.
 */
namespace AuraCloudInterface.Constants
{
    public enum UserTypes
    {
        PortalUser = 1,
        PosUser = 2,
    }
}
