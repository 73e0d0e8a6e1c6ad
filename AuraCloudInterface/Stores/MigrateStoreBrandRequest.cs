/*
 * Holds only the target brand id, which is 0 when unset.
 */
namespace AuraCloudInterface.Stores;

public class MigrateStoreBrandRequest
{
    public int NewBrandId { get; set; }
}
