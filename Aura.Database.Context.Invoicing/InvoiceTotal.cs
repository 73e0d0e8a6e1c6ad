/*
 * Holds the computed money figures for an invoice as of CalculatedAt, with a per-rate tax
 * breakdown in InvoiceTotalTaxation rows; invoices point here through Invoice.InvoiceTotalId.
 */
using System;
using System.Collections.Generic;

namespace Aura.Database.Context.Invoicing;

public class InvoiceTotal
{
    public long Id { get; set; }

    public DateTime CalculatedAt { get; set; }

    public decimal TotalIncludingTaxes { get; set; }

    public decimal TotalExcludingTaxes { get; set; }

    public decimal TaxRate { get; set; }

    /// <summary>
    /// Taxes and the later figures are nullable while the totals, TaxRate, AmountPaid and Tip are
    /// required, so readers must handle null for them.
    /// </summary>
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
