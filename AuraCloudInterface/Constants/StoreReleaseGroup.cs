/*
 * Four release groups numbered 1 to 4; 0 matches no member.
 */
namespace AuraCloudInterface.Constants
{
    public enum StoreReleaseGroup
    {
        Latest = 1,
        Alpha = 2,
        Beta = 3,
        Internal = 4,
    }
}
