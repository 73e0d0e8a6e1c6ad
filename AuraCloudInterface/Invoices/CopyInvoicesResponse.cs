/*
 * Reports a bulk invoice copy: invoices considered, the number copied, the number of errors, and
 * an optional list of error messages.
 */
#nullable enable
using System.Collections.Generic;

namespace AuraCloudInterface.Invoices
{
    public class CopyInvoicesResponse
    {
        public int TotalInvoices { get; set; }
        
        public int TotalCopied { get; set; }
        
        public int TotalErrors { get; set; }
        
        public IList<string>? Errors { get; set; }
    }
}
