/*
 * Wraps the store-level payment method summaries.
 */
using System.Collections.Generic;

namespace AuraCloudInterface.Payments;

public class ListPaymentMethodsForStoreResponse
{
    public IEnumerable<StorePaymentMethodSummary> PaymentMethods { get; set; }
}
