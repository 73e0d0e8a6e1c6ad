/*
 * Pairs a sequence of store summaries with a Pagination value.
 */
using AuraCloudInterface.Common;

namespace AuraCloudInterface.Stores;

public class ListStoresResponse
{
    public IEnumerable<StoreSummary> Items { get; set; }
    
    public Pagination Pagination { get; set; }
}
