/*
 * Two processed stock states, Draft 1 and Posted 2; zero is unnamed.
 */
namespace AuraCloudInterface.Stock.Processed
{
    public enum ProcessedStockStatus
    {
        Draft = 1,
        Posted
    }
}
