/*
 * Sends many sales-channel customers in one request under a single sales channel id.
 */
using System.Collections.Generic;

namespace AuraCloudInterface.Customers;

public class BulkAddCustomersRequest
{
    public int SalesChannelId { get; set; }
    public IEnumerable<SalesChannelCustomer> Customers { get; set; } = default!;
}
