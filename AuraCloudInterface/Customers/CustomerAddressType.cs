/*
 * Home is 1, and Business, given no number, takes the next value, 2.
 */
namespace AuraCloudInterface.Customers
{
    public enum CustomerAddressType
    {
        Home = 1,
        Business,
    }
}
