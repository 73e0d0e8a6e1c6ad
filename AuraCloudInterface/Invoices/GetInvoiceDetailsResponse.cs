/*
 * Returns one page of invoice details together with the pagination data for that page.
 */
#nullable enable

using System.Collections.Generic;
using AuraCloudInterface.Common;

namespace AuraCloudInterface.Invoices
{
    public class GetInvoiceDetailsResponse
    {
        public Pagination Pagination { get; set; }

        public IEnumerable<InvoiceDetails> Page { get; set; }
    }
}
