using System.Xml.Serialization;

namespace IntegrationInterface.Brands;

/// <summary>
/// Retry options for slips printed for online orders; each Ignore flag covers one slip kind.
/// </summary>
public class OnlineOrderingSettings
{
    public bool IgnoreFailedInvoiceSlips { get; set; }
    public bool IgnoreFailedKitchenSlips { get; set; }
    public bool IgnoreFailedPackingSlips { get; set; }
    public int SlipRetryCount { get; set; }
    /// <summary>
    /// Defaults to a single zero, so a reader of this sequence always has at least one delay value
    /// unless it is replaced.
    /// </summary>
    public IEnumerable<int> SlipRetryDelay { get; set; } = new[]{ 0 };
}
public class BrandSettings : SyncModel
{
    /// <summary>
    /// Fixed per type; SyncModel marks it IgnoreDataMember so DataContract serialization leaves it
    /// out.
    /// </summary>
    public string SchemaVersion => "1.0.0";
    public string? Name { get; set; }
    public string DefaultCulture { get; set; } = null!;
    public IEnumerable<int>? EnabledLanguageIds { get; set; }
    public IEnumerable<string>? EnabledCultures { get; set; }
    public BrandOnsConfig OrderNumberScreenConfig { get; set; } = null!;
    public string CountryCode { get; set; } = null!;
    public string? LogoUrl { get; set; }
    public bool UseCategoryGroupsForNavigation { get; set; }
    /// <summary>
    /// If this is set, deleted items will not be sent in the BrandMenu message. 
    /// This reduces the size of the menu and can significantly speed up the menu load time.
    /// </summary>
    public bool HideVoidedItems { get; set; }
    /// <summary>
    /// Null when the brand has no online ordering options set.
    /// </summary>
    public OnlineOrderingSettings? OnlineOrdering { get; set; }
}
