/*
 * Reports a refund's transaction reference and its RefundStatus.
 */
namespace AuraCloudInterface.Payments;

public class CreateRefundTransactionResponse
{
    public string TransactionReference { get; set; }

    public RefundStatus Status { get; set; }
}
