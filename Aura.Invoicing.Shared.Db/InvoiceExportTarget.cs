/*
 * Lookup of export targets by Name; each InvoiceExportConfiguration names its target through
 * InvoiceExportTargetId.
 */
using System.Collections.Generic;

namespace Aura.Invoicing.Shared.Db;

public class InvoiceExportTarget
{
    public int Id { get; set; }

    public string Name { get; set; } = null!;

    public virtual ICollection<InvoiceExportConfiguration> InvoiceExportConfigurations { get; set; } = new List<InvoiceExportConfiguration>();
}
