using System.Collections.Generic;

namespace IntegrationInterface.FiscalPrinter
{
    /// <summary>
    /// Request to fiscalize a new invoice on the till's fiscal printer.
    /// </summary>
    public class CreateInvoiceOnFiscalPrinterRequest
    {
        ///<summary>
        /// Invoice ID in the Aura system
        ///</summary>
        public long InvoiceId { get; set; }

        ///<summary>
        /// Integer representing the till to which these payments shall be processed for fiscalization.
        /// </summary>
        public int TillId { get; set; }
        
        ///<summary>
        /// Invoice Number
        /// </summary>
        public string InvoiceNumber { get; set; }

        /// <summary>
        /// Integer view of InvoiceNumber; reading falls back to 1 when the string is null, empty or
        /// not an integer, e.g. "INV-7" reads as 1, "42" as 42.
        /// </summary>
        public int InvoiceNumer
        {
            // A number outside the int range also fails to parse and reads as 1.
            get => int.TryParse(InvoiceNumber, out var invoiceNo) ? invoiceNo : 1;
            set => InvoiceNumber = value.ToString();
        }

        ///<summary>
        /// Represents the invoice
        /// </summary>
        public Basket Basket { get; set; }
        /// <summary>
        /// Payments for the invoice, each with an amount and method.
        /// </summary>
        public IEnumerable<Payment> Payments { get; set; }
        public string CustomerName { get; set; }
        public string CustomerTaxPIN { get; set; }
        public string EmployeeCode { get; set; }
        public int? PosUserId { get; set; }
    }
}
