/*
 * Empty response type for editing a payment method. It carries no data.
 */
namespace AuraCloudInterface.Payments;

public class EditPaymentMethodResponse
{
}
