using IntegrationInterface.Constants;
using System.Collections.Generic;

namespace IntegrationInterface.FiscalPrinter
{
    /// <summary>
    /// Request to change an existing invoice's status, basket and payments on the fiscal printer,
    /// such as a void.
    /// </summary>
    public class UpdateInvoiceOnFiscalPrinterRequest
    {
        ///<summary>
        /// Invoice ID in the Aura system
        /// </summary>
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
        /// Integer view of InvoiceNumber; non-numeric, null or out-of-range text reads as 1, so
        /// distinct invoice numbers can share this value.
        /// </summary>
        public int InvoiceNumer {
            get => int.TryParse(InvoiceNumber, out var invoiceNo) ? invoiceNo : 1;
            // Setting replaces the string form, so 42 stores "42" and drops any prior text.
            set => InvoiceNumber = value.ToString();
        }

        ///<summary>
        /// Invoice Status
        /// </summary>
        public InvoiceStatus InvoiceStatus { get; set; } 

        ///<summary>
        /// Void Reason must be included when
        /// InvoiceStatus is Void
        /// </summary>
        public string VoidReason { get; set; }

        ///<summary>
        /// Represents the invoice
        ///</summary>
        public Basket Basket { get; set; }

        ///<summary>
        /// List of payment methods with amounts,
        /// payments must bear same amount with invoice
        /// total.
        ///</summary>
        public IEnumerable<Payment> Payments { get; set; }
        public string CustomerName { get; set; }
        public string CustomerTaxPIN { get; set; }
        public string EmployeeCode { get; set; }
        public int? PosUserId { get; set; }
    }
}
