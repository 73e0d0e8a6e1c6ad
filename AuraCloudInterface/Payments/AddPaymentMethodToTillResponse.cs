/*
 * Empty response type for adding a payment method to a till. It carries no data.
 */
namespace AuraCloudInterface.Payments;

public class AddPaymentMethodToTillResponse
{
}
