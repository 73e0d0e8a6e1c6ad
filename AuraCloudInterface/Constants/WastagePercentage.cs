/*
 * Model is 1 and Store is 2; 0 matches neither member.
 */
namespace AuraCloudInterface.Constants
{
    public enum WastagePercentage
    {
        Model = 1,
        Store = 2,
    }
}
