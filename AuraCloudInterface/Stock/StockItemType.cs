/*
 * Three stock item kinds numbered 1 to 3, FoodCost first.
 */
namespace AuraCloudInterface.Stock
{
    public enum StockItemType
    {
        FoodCost = 1,
        Consumables,
        Operational
    }
}
