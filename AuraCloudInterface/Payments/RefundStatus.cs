/*
 * Outcome of a refund, holding the requested amount beside an optional refunded amount, failure
 * reason and method reference.
 */
using IntegrationInterface.Payments;

namespace AuraCloudInterface.Payments;

public class RefundStatus
{
    public PaymentStatus Status { get; set; }

    public decimal AmountRequested { get; set; }

    public decimal? AmountRefunded { get; set; }

    public string? FailureReason { get; set; }

    public string? PaymentMethodTransactionReference { get; set; }
}
