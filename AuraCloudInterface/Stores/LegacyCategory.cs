/*
 * Holds a code, its description and an array of permission code strings.
 */
namespace AuraCloudInterface.Stores;

public class LegacyCategory
{
    public string Code { get; set; }
    public string Description { get; set; }
    public string[] PermissionCodes { get; set; }
}
