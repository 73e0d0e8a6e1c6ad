/*
 * Stores one named field from a fiscal printer response for a FiscalPrinterInvoice; Value may be
 * null, Field may not.
 */
namespace Aura.Invoicing.Shared.Db;

public class FiscalPrinterInvoiceResponseDatum
{
    public long Id { get; set; }

    public long FiscalPrinterInvoiceId { get; set; }

    public string Field { get; set; } = null!;

    public string? Value { get; set; }

    public virtual FiscalPrinterInvoice FiscalPrinterInvoice { get; set; } = null!;
}
