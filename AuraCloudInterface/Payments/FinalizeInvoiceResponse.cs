/*
 * Returns the payments recorded for a finalized invoice as InvoicePayment entries. Each entry
 * holds transaction and request references, method, requested and received amounts, optional
 * discount data and a status.
 */
using IntegrationInterface.Payments;
using System.Collections.Generic;

namespace AuraCloudInterface.Payments;

public class FinalizeInvoiceResponse
{
    public IEnumerable<InvoicePayment> Payments { get; set; }
}

public class InvoicePayment
{
    public string TransactionReference { get; set; }

    public string RequestReference { get; set; }

    public PaymentMethod PaymentMethod { get; set; }

    public decimal AmountRequested { get; set; }

    public decimal AmountReceived { get; set; }

    /// <summary>
    /// Nullable, so a missing discount differs from zero, unlike the two amounts above, which
    /// default to 0.
    /// </summary>
    public decimal? DiscountReceived { get; set; }

    public int? DiscountId { get; set; }

    public string DiscountReference { get; set; }

    public PaymentStatus Status { get; set; }
}
