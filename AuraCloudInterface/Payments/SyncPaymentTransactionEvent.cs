namespace AuraCloudInterface.Payments;

public class SyncPaymentTransactionEvent
{
    /// <summary>
    /// DateTime, not DateTimeOffset, so no offset is carried; System.Text.Json writes it according
    /// to its Kind.
    /// </summary>
    public DateTime Timestamp { get; set; }

    /// <summary>
    ///     The total amount received from the payer. If not set, assume that the full required amount was received.
    /// </summary>
    public decimal? AmountReceived { get; set; }

    /// <summary>
    ///     Gratuity amount included in amount received.
    /// </summary>
    public decimal? GratuityIncludedInAmountReceived { get; set; }

    /// <summary>
    ///     Payment method level transaction reference. See <see cref="PaymentMethod.RequireNonDuplicateTransactionReference" />.
    /// </summary>
    public string? PaymentMethodTransactionReference { get; set; }

    /// <summary>
    ///     Additional data when the payment is completed.
    /// </summary>
    public string? ExtraData { get; set; }

    public string? FailureReason { get; set; }

    public string? PayerDetails { get; set; }
}
