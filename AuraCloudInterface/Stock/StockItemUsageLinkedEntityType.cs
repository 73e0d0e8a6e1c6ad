/*
 * No start value is given, so MenuItem is 0, the default.
 */
namespace AuraCloudInterface.Stock
{
    public enum StockItemUsageLinkedEntityType
    {
        MenuItem,
        StockItem
    }
}
