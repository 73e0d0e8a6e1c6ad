/*
 * Request to reverse a payment transaction, carrying an optional payment method.
 */
using IntegrationInterface.Payments;

namespace AuraCloudInterface.Payments;

public class ReversePaymentTransactionRequest
{
    public PaymentMethod? PaymentMethod { get; set; }
}
