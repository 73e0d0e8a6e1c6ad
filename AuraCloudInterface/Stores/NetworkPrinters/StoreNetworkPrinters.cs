/*
 * Carries a store's network printer data: list and set arguments add a route-bound StoreId to
 * brand-level arguments, and requests and summaries share an IP address and printer type.
 */
using AuraCloudInterface.Args.Base;
using AuraCloudInterface.Base;
using Microsoft.AspNetCore.Mvc;
using System.Text.Json.Serialization;

namespace AuraCloudInterface.Stores.NetworkPrinters;

public record StoreNetworkPrinterListArgs : BaseBrandListArgs
{
    [FromRoute]
    public string StoreId { get; set; }
}

public class StoreNetworkPrinterRequest : NameRequest
{
    public string IpAddress { get; set; } = string.Empty;
    public int PrinterTypeId { get; set; }
}

public record StoreNetworkPrinterSetArgs : BaseBrandSetArgs
{
    [FromRoute]
    public string StoreId { get; set; }
}

public class StoreNetworkPrinterSummary : EntityNameSummary
{
    public string IpAddress { get; set; } = string.Empty;
    public int PrinterTypeId { get; set; }
    /// <summary>
    /// System.Text.Json skips this property both when writing and when reading JSON.
    /// </summary>
    [JsonIgnore]
    public int PaperWidth { get; set; }
}
