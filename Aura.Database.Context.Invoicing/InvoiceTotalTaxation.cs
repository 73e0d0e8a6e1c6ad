/*
 * One tax line of an InvoiceTotal: a required Amount with an optional Rate and optional TaxRateId.
 */
namespace Aura.Database.Context.Invoicing;

public class InvoiceTotalTaxation
{
    public long Id { get; set; }

    public long InvoiceTotalId { get; set; }

    public int? TaxRateId { get; set; }

    public decimal? Rate { get; set; }

    public decimal Amount { get; set; }

    public virtual InvoiceTotal InvoiceTotal { get; set; } = null!;
}
