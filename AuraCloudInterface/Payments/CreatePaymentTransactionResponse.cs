/*
 * Returns the new payment id, its current step status and an external document id.
 */
namespace AuraCloudInterface.Payments;

public class CreatePaymentTransactionResponse
{
    public string PaymentId { get; set; }

    public PaymentStepStatus PaymentStepStatus { get; set; }

    /// <summary>
    /// External document identifier.
    /// </summary>
    public string DocumentId { get; set; }
}
