/*
 * Adds optional payment method and status filters, bound from the query string, to the dashboard
 * arguments.
 */
using IntegrationInterface.Payments;
using Microsoft.AspNetCore.Mvc;

namespace AuraCloudInterface.Dashboards;

public record PaymentDashboardArgs : DashboardArgs
{
    [FromQuery]
    public PaymentMethod? PaymentMethod { get; set; }
    [FromQuery]
    public PaymentStatus? PaymentStatus { get; set; }
}
