/*
 * Sync model for brand theming: string-keyed font entries and integer-keyed device type names.
 */
namespace IntegrationInterface.Brands;

public class BrandTheme : SyncModel
{
    public string SchemaVersion => "1.0.0";

    public Dictionary<string, string>? Fonts { get; set; }
    public Dictionary<int, string>? DeviceTypes { get; set; }
}
