/*
 * Carries one integer tier identifier, which defaults to 0 when unset.
 */
namespace AuraCloudInterface.Stores;

public class CreatePricingTierResponse
{
    public int CreatedPricingTierId { get; set; }
}
