/*
 * Returns the numeric ids of invoices listed as duplicates.
 */
using System.Collections.Generic;

namespace AuraCloudInterface.Invoices
{
    public class ListDuplicateInvoicesResponse
    {
        public IEnumerable<long> InvoiceIds { get; set; }
    }
}
