/*
 * Record that pairs untyped summary and detail payloads with an expiry timestamp.
 */
namespace AuraCloudInterface.Dashboards;

public record LandingPageDashboardResponse
{
    public object SummaryData { get; set; } = null!;

    public object DetailData { get; set; } = null!;

    public long ExpiresAtTimestamp { get; set; }
}
