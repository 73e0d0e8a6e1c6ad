/*
 * Three template kinds numbered 1 to 3: Scratch, Previous, Master.
 */
namespace AuraCloudInterface.Stock.Processed
{
    public enum ProcessedStockTemplateType 
    {
        Scratch = 1,
        Previous,
        Master
    }
}
