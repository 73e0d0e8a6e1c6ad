/*
 * Wraps search results, which may be null, with the pagination for the returned page.
 */
using AuraCloudInterface.Common;
using System.Collections.Generic;

namespace AuraCloudInterface.Invoices
{
    public class SearchInvoicesResponse
    {
        public IEnumerable<SearchInvoiceResult>? Results { get; set; }
        public Pagination Pagination { get; set; } = null!;
    }
}
