/*
 * Returns a page of invoice summaries with its pagination, plus a count and totals with and
 * without taxes.
 */
#nullable enable

using AuraCloudInterface.Common;
using System.Collections.Generic;

namespace AuraCloudInterface.Invoices
{
    public class GetInvoiceSummariesResponse
    {
        /// <summary>
        /// Both reference properties use null!, so they are declared non-nullable yet start null
        /// until set.
        /// </summary>
        public Pagination Pagination { get; set; } = null!;

        public IList<InvoiceSummary> Invoices { get; set; } = null!;

        public int Count { get; set; }

        public decimal TotalIncludingTaxes { get; set; }
        
        public decimal TotalExcludingTaxes { get; set; }
    }
}
