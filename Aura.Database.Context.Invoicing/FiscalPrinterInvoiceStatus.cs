/*
 * Lookup of named fiscal printer invoice statuses; FiscalPrinterInvoiceStatusId on each
 * FiscalPrinterInvoice refers to one.
 */
using System.Collections.Generic;

namespace Aura.Database.Context.Invoicing;

public class FiscalPrinterInvoiceStatus
{
    public int Id { get; set; }

    public string Name { get; set; } = null!;

    public virtual ICollection<FiscalPrinterInvoice> FiscalPrinterInvoices { get; set; } = new List<FiscalPrinterInvoice>();
}
