/*
 * Two stock take states, Draft 1 and Posted 2; zero is unnamed.
 */
namespace AuraCloudInterface.Stock.Take
{
    public enum StockTakeStatus
    {
        Draft = 1,
        Posted
    }
}
