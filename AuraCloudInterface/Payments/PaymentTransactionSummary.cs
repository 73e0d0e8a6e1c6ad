/*
 * View of one payment transaction that extends EntitySummary. It adds timestamps, method, order
 * and device invoice numbers, virtual device id, status, amounts, three separate reference
 * strings, a settlement flag and discount data.
 */
using AuraCloudInterface.Base;
using IntegrationInterface.Payments;
using System;

namespace AuraCloudInterface.Payments;

public class PaymentTransactionSummary : EntitySummary
{
    /// <summary>
    /// Nullable, like LastUpdatedTimestamp. DateTimeOffset keeps the UTC offset with the time.
    /// </summary>
    public DateTimeOffset? StartTimestamp { get; set; }

    public PaymentMethod PaymentMethod { get; set; }

    public string OrderNumber { get; set; }

    public int VirtualDeviceId { get; set; }

    public string PaymentTransactionReference { get; set; }

    public PaymentStatus PaymentStatus { get; set; }

    public decimal AmountRequested { get; set; }

    /// <summary>
    /// Non-nullable, so it reads 0 when nothing was received.
    /// </summary>
    public decimal AmountReceived { get; set; }

    public string RequestReference { get; set; }

    public string PaymentMethodTransactionReference { get; set; }

    public DateTimeOffset? LastUpdatedTimestamp { get; set; }

    public string FailureReason { get; set; }

    public string DeviceInvoiceNumber { get; set; }

    public bool IsSettled { get; set; }

    public int? DiscountId { get; set; }

    /// <summary>
    /// Plain decimal, so it reads 0 when no discount applies, even while DiscountId is null.
    /// </summary>
    public decimal DiscountApplied { get; set; }
}
