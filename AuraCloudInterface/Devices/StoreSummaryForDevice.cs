namespace AuraCloudInterface.Devices;

/// <summary>
/// A store a device trades on, with its brand.
/// </summary>
public class StoreSummaryForDevice
{
    public string Id { get; set; }
    public string Name { get; set; }
    public int BrandId { get; set; }
    public string BrandName { get; set; }
}
