/*
 * Result of updating an invoice on the fiscal printer: a print-slip flag, QR codes and reference
 * fields.
 */
using System.Collections.Generic;

namespace IntegrationInterface.FiscalPrinter
{
    public class UpdateInvoiceOnFiscalPrinterResponse
    {
        public bool MustPrintSlip { get; set; }
        public IEnumerable<QrCode> QrCodes { get; set; } = new QrCode[] { };
        public IEnumerable<ReferenceField> ReferenceFields { get; set; } = new ReferenceField[] { };
    }
}
