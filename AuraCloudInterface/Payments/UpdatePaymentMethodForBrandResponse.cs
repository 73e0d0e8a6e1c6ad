namespace AuraCloudInterface.Payments;

/// <summary>
///     Provides response for request to change or set a payment method for a particular brand
/// </summary>
public class UpdatePaymentMethodForBrandResponse
{
}
