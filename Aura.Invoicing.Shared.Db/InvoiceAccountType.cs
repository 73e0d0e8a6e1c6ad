/*
 * Lookup of invoice account types, referenced by Invoice.InvoiceAccountTypeId; Invoices lists the
 * invoices using each type.
 */
using System.Collections.Generic;

namespace Aura.Invoicing.Shared.Db;

public class InvoiceAccountType
{
    public int Id { get; set; }

    public string Name { get; set; } = null!;

    public virtual ICollection<Invoice> Invoices { get; set; } = new List<Invoice>();
}
