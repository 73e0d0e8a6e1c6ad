using System.Collections.Generic;
using IntegrationInterface.Payments;

namespace AuraCloudInterface.Payments;

/// <summary>
/// State returned after each payment step, telling the till what to do next.
/// </summary>
public class PaymentStepStatus
{
    public PaymentStatus PaymentStatus { get; set; }

    /// <summary>
    /// Step the till must run next; null when no further step is given.
    /// </summary>
    public int? NextStep { get; set; }

    public string FailureReason { get; set; }

    public IEnumerable<ReceiptData> ReceiptData { get; set; }

    public decimal AmountRequested { get; set; }

    /// <summary>
    /// Amount that was tendered or that the user has so far verified as having been tendered
    /// </summary>
    public decimal? AmountReceived { get; set; }

    /// <summary>
    /// Total value of any promotions (or discounts from other payment methods) granted for using this payment method
    /// </summary>
    public decimal? DiscountReceived { get; set; }

    /// <summary>
    /// Tip included in AmountReceived, if applicable
    /// </summary>
    public decimal? GratuityIncludedInAmountReceived { get; set; }

    /// <summary>
    /// MI ID of Discount (if any) who's discount is to be applied to Invoice at Finalisation time
    /// </summary>
    public int? DiscountId { get; set; }

    /// <summary>
    /// Free-format string for Discount Reference returned by Payment Provider for the Discount applied
    /// </summary>
    public string DiscountReference { get; set; }

    /// <summary>
    /// Envelope which may contain more than one event, e.g. sales plus tips
    /// </summary>
    public ICollection<PaymentEvent> Events { get; set; }

    /// <summary>
    /// Starts empty so callers can add to it without a null check.
    /// </summary>
    public Dictionary<string, string> AdditionalParameters { get; set; } = new Dictionary<string, string>();
}

/// <summary>
/// One event within a payment; several can arrive together, such as a sale and a tip.
/// </summary>
public class PaymentEvent
{
    public ulong EventId { get; set; }

    public decimal AmountReceived { get; set; }

    /// <summary>
    /// Part of this event's AmountReceived that is tip, e.g. 12.00 received with 2.00 tip leaves
    /// 10.00 for the sale.
    /// </summary>
    public decimal GratuityIncludedInAmountReceived { get; set; }

    public string PayerDetails { get; set; }

    public string FailureReason { get; set; }

    public string PaymentMethodTransactionReference { get; set; }
}
