/*
 * Three item source filters numbered from one: All, Brand, Store.
 */
namespace AuraCloudInterface.Stock
{
    public enum ItemSourceFilter
    {
        All = 1,
        Brand,
        Store
    }
}
