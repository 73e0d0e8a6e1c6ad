/*
 * Three GRV states numbered 1 to 3; zero has no named member.
 */
namespace AuraCloudInterface.Stock.Grv
{
    public enum GrvStatus
    {
        Draft = 1,
        Locked,
        Finalized
    }
}
