/*
 * Empty response type for adding a payment method to a store. It carries no data.
 */
namespace AuraCloudInterface.Payments;

public class AddPaymentMethodToStoreResponse
{
}
