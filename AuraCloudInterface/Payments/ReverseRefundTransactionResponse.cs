/*
 * Reply to a refund reversal: its resulting status, the requested amount and an optional external
 * reference.
 */
using IntegrationInterface.Payments;

namespace AuraCloudInterface.Payments;

public class ReverseRefundTransactionResponse
{
    public PaymentStatus PaymentStatus { get; set; }

    public decimal AmountRequested { get; set; }

    public string? ExternalTransactionReference { get; set; }
}
