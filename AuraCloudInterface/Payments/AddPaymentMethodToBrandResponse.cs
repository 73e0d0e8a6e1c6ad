/*
 * Empty response type for adding a payment method to a brand. It carries no data.
 */
namespace AuraCloudInterface.Payments;

public class AddPaymentMethodToBrandResponse
{
}
