/*
 * Maps string keys to integer customer ids for a bulk add.
 */
using System.Collections.Generic;

namespace AuraCloudInterface.Customers;

public class BulkAddCustomersResponse
{
    public Dictionary<string, int> Customers { get; set; } = default!;
}
