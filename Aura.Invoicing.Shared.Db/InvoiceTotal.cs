/*
 * Stores the money figures worked out for an invoice at CalculatedAt: totals with and without
 * taxes, amount paid, tip, discounts, outstanding payment, change and delivery charge, with a
 * per-rate tax breakdown in InvoiceTotalTaxations.
 */
using System;
using System.Collections.Generic;

namespace Aura.Invoicing.Shared.Db;

public class InvoiceTotal
{
    public long Id { get; set; }

    public DateTime CalculatedAt { get; set; }

    public decimal TotalIncludingTaxes { get; set; }

    public decimal TotalExcludingTaxes { get; set; }

    /// <summary>
    /// A single TaxRate sits here beside the per-rate rows in InvoiceTotalTaxations, whose own Rate
    /// may be null.
    /// </summary>
    public decimal TaxRate { get; set; }

    public decimal? Taxes { get; set; }

    public decimal AmountPaid { get; set; }

    public decimal Tip { get; set; }

    public decimal? InvoiceDiscount { get; set; }

    public decimal? LineDiscount { get; set; }

    public decimal? OutstandingPayment { get; set; }

    public decimal? Change { get; set; }

    public decimal? DeliveryCharge { get; set; }

    public decimal? AmountPaidPendingHandover { get; set; }

    public virtual ICollection<InvoiceTotalTaxation> InvoiceTotalTaxations { get; set; } = new List<InvoiceTotalTaxation>();

    public virtual ICollection<Invoice> Invoices { get; set; } = new List<Invoice>();
}
