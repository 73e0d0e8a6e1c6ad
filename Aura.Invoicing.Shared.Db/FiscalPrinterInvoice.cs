/*
 * Tracks one invoice sent to a fiscal printer: its status, submission and update times, any error
 * text and the printer reference, with response field/value pairs kept as
 * FiscalPrinterInvoiceResponseDatum rows.
 */
using System;
using System.Collections.Generic;

namespace Aura.Invoicing.Shared.Db;

public class FiscalPrinterInvoice
{
    public long Id { get; set; }

    public string StoreId { get; set; } = null!;

    public string InvoiceNumber { get; set; } = null!;

    /// <summary>
    /// Nullable, so a record can be held by StoreId and InvoiceNumber alone with no linked Invoice.
    /// </summary>
    public long? InvoiceId { get; set; }

    public int FiscalPrinterInvoiceStatusId { get; set; }

    public DateTime? SubmittedAt { get; set; }

    public DateTime? LastUpdatedAt { get; set; }

    public string? ErrorMessage { get; set; }

    public string? FiscalPrinterReference { get; set; }

    public virtual ICollection<FiscalPrinterInvoiceResponseDatum> FiscalPrinterInvoiceResponseData { get; set; } = new List<FiscalPrinterInvoiceResponseDatum>();

    public virtual FiscalPrinterInvoiceStatus FiscalPrinterInvoiceStatus { get; set; } = null!;

    public virtual Invoice? Invoice { get; set; }
}
