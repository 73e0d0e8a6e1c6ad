/*
 * Holds brand-wide per-store averages of sales, average sale value and transaction count.
 */
namespace AuraCloudInterface.Dashboards;

public record BrandAverages
{
    public decimal AvgStoreSales { get; set; }
    public decimal AvgStoreAvgSale { get; set; }
    public decimal AvgStoreTransactions { get; set; }
}
