/*
 * Carries two sets of invoice ids, voided and completed, whose payments are closed together.
 */
using System.Collections.Generic;

namespace AuraCloudInterface.Payments;

public class ClosePaymentsForInvoicesRequest
{
    public ICollection<long> VoidedInvoiceIds { get; set; }
    public ICollection<long> CompletedInvoiceIds { get; set; }
}
