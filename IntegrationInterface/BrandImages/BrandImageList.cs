/*
 * Sync model for brand images: a dictionary of images keyed by integer, each holding an id, name
 * and URL.
 */
namespace IntegrationInterface.BrandImages;

public class BrandImage
{
    public int Id { get; set; }
    public string? Name { get; set; }
    public string? Url { get; set; }
}

public class BrandImageList : SyncModel
{
    public string SchemaVersion => "1.0.0";
    public Dictionary<int, BrandImage>? Images { get; set; }
}
