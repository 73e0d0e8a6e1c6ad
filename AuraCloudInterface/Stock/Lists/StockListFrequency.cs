/*
 * Three list frequencies numbered 1 to 3, so Daily is 1, unlike Frequencies.Daily.
 */
namespace AuraCloudInterface.Stock.Lists
{
    public enum StockListFrequency 
    {
        Daily = 1,
        Weekly,
        Monthly
    }
}
