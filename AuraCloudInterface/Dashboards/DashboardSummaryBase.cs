/*
 * A date range with a required start and an optional end.
 */
namespace AuraCloudInterface.Dashboards;

public record DashboardSummaryBase
{
    public DateTimeOffset From { get; set; }
    public DateTimeOffset? To { get; set; }
}
