/*
 * Lookup of invoice types, referenced by Invoice.InvoiceTypeId; Invoices lists the invoices of
 * each type.
 */
using System.Collections.Generic;

namespace Aura.Invoicing.Shared.Db;

public class InvoiceType
{
    public int Id { get; set; }

    public string Name { get; set; } = null!;

    public virtual ICollection<Invoice> Invoices { get; set; } = new List<Invoice>();
}
