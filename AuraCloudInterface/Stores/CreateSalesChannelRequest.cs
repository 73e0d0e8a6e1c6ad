/*
 * Holds a name, five boolean flags and an integer Order; unset flags stay false and Order stays 0.
 */
namespace AuraCloudInterface.Stores;

public class CreateSalesChannelRequest
{
    public string Name { get; set; }

    public bool HasAccount { get; set; }

    public bool AlwaysUseAccount { get; set; }

    public bool IsForIntegrationPartner { get; set; }

    public int Order { get; set; }

    public bool ExcludeFromRecon { get; set; }

    public bool RequiresReference { get; set; }
}
