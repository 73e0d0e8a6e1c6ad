using IntegrationInterface;

namespace AuraCloudInterface.Payments;

public class PaymentTransactionEventSyncModel : SyncModel
{
    public ulong PaymentId { get; set; }

    public ulong EventId { get; set; }

    public long Timestamp { get; set; }

    public decimal AmountReceived { get; set; }

    /// <summary>
    ///     Gratuity amount included in amount received.
    /// </summary>
    public decimal GratuityIncludedInAmountReceived { get; set; }

    /// <summary>
    ///     Payment method level transaction reference. See <see cref="PaymentMethod.RequireNonDuplicateTransactionReference" />.
    /// </summary>
    public string? PaymentProviderTransactionReference { get; set; }

    public string? FailureReason { get; set; }

    public string? PayerDetails { get; set; }

    /// <summary>
    /// Computed and fixed; System.Text.Json writes it but never reads it back, so changing it
    /// changes every serialized event.
    /// </summary>
    public string SchemaVersion => "1.0.0";

    public string RequestReference { get; set; } = null!;

    /// <summary>
    /// Nullable, unlike AmountReceived, so a missing running total stays distinct from zero.
    /// </summary>
    public decimal? RunningTotalAmountReceived { get; set; }

    public decimal? RunningTotalGratuitiesIncludedInAmountReceived { get; set; }

    /// <summary>
    /// The transaction details at the time of the event.
    /// </summary>
    public PaymentTransactionDetails Transaction { get; set; } = null!;
}
