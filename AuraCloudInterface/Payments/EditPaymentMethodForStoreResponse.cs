/*
 * Empty response type for editing a store payment method. It carries no data.
 */
namespace AuraCloudInterface.Payments;

public class EditPaymentMethodForStoreResponse
{
}
