/*
 * Starts a payment transaction for an order on a till. It carries the payment method, order and
 * invoice numbers, basket items, any step data keyed by integer, and optional device details in
 * PaymentTransactionDetails.
 */
using System.Collections.Generic;
using IntegrationInterface.Payments;

namespace AuraCloudInterface.Payments;

public class CreatePaymentTransactionRequest
{
    public PaymentMethod PaymentMethod { get; set; }

    public string OrderNumber { get; set; }

    public int TillId { get; set; }

    public string InvoiceNumber { get; set; }

    public IEnumerable<BasketItem> BasketItems { get; set; }

    /// <summary>
    /// Each int key maps to that step's field values and failure reason.
    /// </summary>
    public Dictionary<int, AddPaymentStepRequest> Steps { get; set; }

    public PaymentTransactionDetails Transaction { get; set; }
}

public class PaymentTransactionDetails
{
    public string DeviceId { get; set; }
    public int LocalId { get; set; }
}
