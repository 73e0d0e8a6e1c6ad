namespace AuraCloudInterface.Payments;

/// <summary>
/// A response to a request to sync a payment transactioon
/// </summary>
public class SyncPaymentTransactionResponse
{
    /// <summary>
    ///     Gets or sets the id of the new payment
    /// </summary>
    public ulong PaymentId { get; set; }
}
