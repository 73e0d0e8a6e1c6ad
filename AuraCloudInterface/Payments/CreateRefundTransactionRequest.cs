/*
 * Requests a refund of a decimal amount with a reason, for a virtual device and payment method. It
 * targets an optional invoice id and an optional unsigned transaction id.
 */
using IntegrationInterface.Payments;

namespace AuraCloudInterface.Payments;

public class CreateRefundTransactionRequest
{
    public long? InvoiceId { get; set; }

    public ulong? PaymentTransactionId { get; set; }

    public int VirtualDeviceId { get; set; }

    public PaymentMethod PaymentMethod { get; set; }

    public decimal AmountRequested { get; set; }

    public string Reason { get; set; }
}
