/*
 * Pairs a customer and address with a non-nullable sales channel customer id.
 */
namespace AuraCloudInterface.Customers;

public class SalesChannelCustomer
{
    public string SalesChannelCustomerId { get; set; } = default!;

    public Customer Customer { get; set; } = default!;
    public Address Address { get; set; } = default!;
}
