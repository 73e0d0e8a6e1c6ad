/*
 * Numbering starts at zero, so Menu is 0 and the default.
 */
namespace AuraCloudInterface.Stock
{
    public enum StockItemUsageResponseType
    {
        Menu,
        Stock
    }
}
