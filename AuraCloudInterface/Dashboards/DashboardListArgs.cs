/*
 * Extends brand list arguments with an optional raw query string and an optional as-of date.
 */
using AuraCloudInterface.Args.Base;
using Microsoft.AspNetCore.Http;


namespace AuraCloudInterface.Dashboards;

public record DashboardListArgs : BaseBrandListArgs
{
    public QueryString? OriginalQueryString { get; set; }
    public DateTime? AsOfDate { get; set; }
}
