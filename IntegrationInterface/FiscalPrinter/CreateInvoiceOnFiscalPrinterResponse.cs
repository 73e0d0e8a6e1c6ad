/*
 * Reports whether a slip must be printed, plus QR codes and reference fields.
 */
using System.Collections.Generic;

namespace IntegrationInterface.FiscalPrinter
{
    public class CreateInvoiceOnFiscalPrinterResponse 
    {
        public bool MustPrintSlip { get; set; }
        /// <summary>
        /// Both collections start as empty arrays rather than null.
        /// </summary>
        public IEnumerable<QrCode> QrCodes { get; set; } = new QrCode[] { };
        public IEnumerable<ReferenceField> ReferenceFields { get; set; } = new ReferenceField[] { };
    }
}
