/*
 * Holds only a name string for a new pricing tier.
 */
namespace AuraCloudInterface.Stores;

public class CreatePricingTierRequest
{
    public string Name { get; set; }
}
