/*
 * Carries the integer customer id produced when one customer is added.
 */
namespace AuraCloudInterface.Customers;

public class AddCustomerResponse
{
    public int CustomerId { get; set; }
}
