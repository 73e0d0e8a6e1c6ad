/*
 * Binds dashboard request parameters, taking the two ids from the route and the store and date
 * range from the query string.
 */
using Microsoft.AspNetCore.Mvc;


namespace AuraCloudInterface.Dashboards;

public record DashboardArgs
{
    [FromRoute] public int Id { get; set; }
    [FromRoute] public int BrandId { get; set; }
    [FromQuery] public string StoreId { get; set; }
    [FromQuery] public DateTimeOffset From { get; set; }
    /// <summary>
    /// Only To is nullable, so the query may leave it out while From takes a value.
    /// </summary>
    [FromQuery] public DateTimeOffset? To { get; set; }
}
