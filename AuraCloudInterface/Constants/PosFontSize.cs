/*
 * Two POS font sizes numbered 1 and 2; 0 matches neither.
 */
namespace AuraCloudInterface.Constants
{
    public enum PosFontSize
    {
        Regular = 1,
        Large = 2,
    }
}
