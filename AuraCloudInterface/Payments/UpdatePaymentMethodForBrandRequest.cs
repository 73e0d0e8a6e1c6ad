namespace AuraCloudInterface.Payments;

/// <summary>
///     A request to change or set a payment method for a particular brand.
/// </summary>
public class UpdatePaymentMethodForBrandRequest
{
}
