/*
 * Returns per-store performance rows together with one brand-wide averages object.
 */
namespace AuraCloudInterface.Dashboards;

public record BrandDashboardStoreSummariesResponse
{
    /// <summary>
    /// Both properties start non-null, so a response with no stores still carries an empty list and
    /// an averages object.
    /// </summary>
    public List<BrandStorePerformance> Stores { get; set; } = new();
    public BrandAverages BrandAverages { get; set; } = new();
}
