/*
 * Adds optional order-status and partner filters and a refresh flag, all bound from the query
 * string, to the base dashboard arguments.
 */
using Microsoft.AspNetCore.Mvc;

namespace AuraCloudInterface.Dashboards;

public record OnlineOrderingDashboardArgs : DashboardArgs
{
    [FromQuery]
    public int? OrderStatusId { get; set; }

    [FromQuery]
    public int? IntegrationPartnerId { get; set; }

    [FromQuery]
    public bool ForceRefresh { get; set; }
}
