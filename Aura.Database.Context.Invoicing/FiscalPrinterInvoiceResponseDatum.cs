/*
 * Stores one field/value pair from a fiscal printer response, owned by the FiscalPrinterInvoice
 * whose Id it holds.
 */
namespace Aura.Database.Context.Invoicing;

public class FiscalPrinterInvoiceResponseDatum
{
    public long Id { get; set; }

    public long FiscalPrinterInvoiceId { get; set; }

    public string Field { get; set; } = null!;

    public string Value { get; set; } = null!;

    public virtual FiscalPrinterInvoice FiscalPrinterInvoice { get; set; } = null!;
}
