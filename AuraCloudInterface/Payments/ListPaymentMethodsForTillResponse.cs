/*
 * Wraps till payment method summaries in Items, which starts as an empty list.
 */
using System.Collections.Generic;

namespace AuraCloudInterface.Payments;

public class ListPaymentMethodsForTillResponse
{
    public ICollection<TillPaymentMethodSummary> Items { get; set; } = new List<TillPaymentMethodSummary>();
}
