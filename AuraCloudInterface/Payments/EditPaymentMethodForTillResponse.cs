/*
 * Empty response type for editing a till payment method. It carries no data.
 */
namespace AuraCloudInterface.Payments;

public class EditPaymentMethodForTillResponse
{
}
