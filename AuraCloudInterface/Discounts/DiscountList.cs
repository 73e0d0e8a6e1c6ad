using IntegrationInterface;

namespace AuraCloudInterface.Discounts;

/// <summary>
/// DiscountList
/// </summary>
public class DiscountList : SyncModel
{
    /// <summary>
    /// Yaml schema version
    /// </summary>
    public string SchemaVersion => "1.0.0";

    /// <summary>
    /// Discount Summaries
    /// </summary>
    /// <example>1</example>
    public Dictionary<int, DiscountSummary> Discounts { get; set; }
}
