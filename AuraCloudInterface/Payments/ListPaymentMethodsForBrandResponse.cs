/*
 * Wraps the brand-level payment method summaries.
 */
using System.Collections.Generic;

namespace AuraCloudInterface.Payments;

public class ListPaymentMethodsForBrandResponse
{
    public IEnumerable<BrandPaymentMethodSummary> PaymentMethods { get; set; }
}
