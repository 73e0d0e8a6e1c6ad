namespace AuraCloudInterface.Discounts;

/// <summary>
/// UpdateDiscountResponse
/// </summary>
public class UpdateDiscountResponse
{
}
