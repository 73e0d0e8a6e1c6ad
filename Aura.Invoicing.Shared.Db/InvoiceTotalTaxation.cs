/*
 * One tax line of an InvoiceTotal, giving the tax Amount with an optional rate and tax rate id.
 */
namespace Aura.Invoicing.Shared.Db;

public class InvoiceTotalTaxation
{
    public long Id { get; set; }

    public long InvoiceTotalId { get; set; }

    public int? TaxRateId { get; set; }

    public decimal? Rate { get; set; }

    public decimal Amount { get; set; }

    public virtual InvoiceTotal InvoiceTotal { get; set; } = null!;
}
