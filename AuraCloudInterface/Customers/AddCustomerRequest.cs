namespace AuraCloudInterface.Customers;

public class AddCustomerRequest
{
    /// <summary>
    /// Unique identifier within the sales channel. This identifier will be passed
    /// back to the sales channel for all references to the customer. 
    /// For example, it will be in the payment request. 
    /// It is thus important for the sales channel to be able to identify customers during
    /// payment processing.
    /// </summary>
    public string? SalesChannelCustomerId { get; set; }
    /// <summary>
    /// Customer and Address start null; nothing here checks that callers set them.
    /// </summary>
    public Customer Customer { get; set; } = default!;
    public Address Address { get; set; } = default!;
}
