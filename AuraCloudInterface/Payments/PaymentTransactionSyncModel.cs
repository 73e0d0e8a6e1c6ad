/*
 * Sync payload for one payment transaction, pairing its references and step status with the
 * transaction details; SchemaVersion is fixed at 1.0.0.
 */
using IntegrationInterface;

namespace AuraCloudInterface.Payments;

public class PaymentTransactionSyncModel : SyncModel
{
    public string? RequestReference { get; set; }

    public string TransactionReference { get; set; } = null!;

    public ulong PaymentId { get; set; }

    public PaymentStepStatus PaymentStepStatus { get; set; }

    public string SchemaVersion => "1.0.0";

    public PaymentTransactionDetails Transaction { get; set; } = null!;
}
