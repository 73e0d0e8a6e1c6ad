/*
 * Holds a code, its description and a ShouldLog flag.
 */
namespace AuraCloudInterface.Stores;

public class LegacyActivityCode
{
    public string Code { get; set; }
    public string Description { get; set; }
    public bool ShouldLog { get; set; }
}
