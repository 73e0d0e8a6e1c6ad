/*
 * Two processed stock kinds: Manufactured is 1, Apportioned is 2.
 */
namespace AuraCloudInterface.Stock.Processed
{
    public enum ProcessedStockType
    {
        Manufactured = 1,
        Apportioned
    }
}
