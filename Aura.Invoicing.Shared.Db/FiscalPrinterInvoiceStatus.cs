/*
 * Lookup of fiscal printer invoice statuses by Id and Name, referenced by
 * FiscalPrinterInvoice.FiscalPrinterInvoiceStatusId.
 */
using System.Collections.Generic;

namespace Aura.Invoicing.Shared.Db;

public class FiscalPrinterInvoiceStatus
{
    public int Id { get; set; }

    public string Name { get; set; } = null!;

    public virtual ICollection<FiscalPrinterInvoice> FiscalPrinterInvoices { get; set; } = new List<FiscalPrinterInvoice>();
}
