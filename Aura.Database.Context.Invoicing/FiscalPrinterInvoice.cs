/*
 * Tracks one invoice sent to a fiscal printer: its status, submission and update times, any error
 * text and printer reference, plus field/value response rows.
 */
using System;
using System.Collections.Generic;

namespace Aura.Database.Context.Invoicing;

public class FiscalPrinterInvoice
{
    public long Id { get; set; }

    public string StoreId { get; set; } = null!;

    public string InvoiceNumber { get; set; } = null!;

    /// <summary>
    /// Nullable, so a row can be stored keyed only by StoreId and InvoiceNumber, with no Invoice
    /// link.
    /// </summary>
    public long? InvoiceId { get; set; }

    public int FiscalPrinterInvoiceStatusId { get; set; }

    public DateTime? SubmittedAt { get; set; }

    public DateTime? LastUpdatedAt { get; set; }

    public string? ErrorMessage { get; set; }

    public string? FiscalPrinterReference { get; set; }

    public virtual FiscalPrinterInvoiceStatus FiscalPrinterInvoiceStatus { get; set; } = null!;

    public virtual ICollection<FiscalPrinterInvoiceResponseDatum> FiscalPrinterInvoiceResponseData { get; set; } = new List<FiscalPrinterInvoiceResponseDatum>();

    public virtual Invoice? Invoice { get; set; }
}
