/*
 * Lists one supplier's mappings from receipt lines to items, each tied to a GRV.
 */
using System.Collections.Generic;
using System.Linq;

namespace AuraCloudInterface.Stock.Grv;

public class SupplierMappingsResponse
{
    public string SupplierId { get; set; } = string.Empty;
    /// <summary>
    /// Starts as an empty sequence, so readers can enumerate it without setting it first.
    /// </summary>
    public IEnumerable<SupplierMappingItem> Mappings { get; set; } = Enumerable.Empty<SupplierMappingItem>();
}

public class SupplierMappingItem
{
    public string AiReceiptLine { get; set; } = string.Empty;
    public string ItemId { get; set; } = string.Empty;
    public string ItemCode { get; set; } = string.Empty;
    public string ItemName { get; set; } = string.Empty;
    public string GrvId { get; set; } = string.Empty;
}
