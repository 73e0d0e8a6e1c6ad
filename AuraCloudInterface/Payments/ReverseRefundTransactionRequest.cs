/*
 * Request to reverse a refund transaction, carrying an optional payment method.
 */
using IntegrationInterface.Payments;

namespace AuraCloudInterface.Payments;

public class ReverseRefundTransactionRequest
{
    public PaymentMethod? PaymentMethod { get; set; }
}
