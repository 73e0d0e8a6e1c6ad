/*
 * Holds only a brand id, which defaults to 0 when unset.
 */
namespace AuraCloudInterface.Stores;

public class ListDepartmentsRequest
{
    public int BrandId { get; set; }
}
