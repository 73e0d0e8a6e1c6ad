/*
 * Lookup of named invoice types, each referenced by Invoice.InvoiceTypeId.
 */
using System.Collections.Generic;

namespace Aura.Database.Context.Invoicing;

public class InvoiceType
{
    public int Id { get; set; }

    public string Name { get; set; } = null!;

    public virtual ICollection<Invoice> Invoices { get; set; } = new List<Invoice>();
}
