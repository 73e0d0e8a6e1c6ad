/*
 * Wraps the general list of payment method summaries.
 */
using IntegrationInterface.Payments;
using System.Collections.Generic;

namespace AuraCloudInterface.Payments;

public class ListPaymentMethodsResponse
{
    public IEnumerable<PaymentMethodSummary> PaymentMethods { get; set; }
}
