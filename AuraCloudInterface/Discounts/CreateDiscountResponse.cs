namespace AuraCloudInterface.Discounts;

/// <summary>
/// CreateDiscountResponse
/// </summary>
public class CreateDiscountResponse
{
    /// <summary>
    /// ID of the newly created discount.
    /// </summary>
    /// <example>123</example>
    public int CreatedDiscountId { get; set; }
}
