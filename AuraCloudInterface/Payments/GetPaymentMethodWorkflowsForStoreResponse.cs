/*
 * Maps integer keys to a store's payment method workflows.
 */
using IntegrationInterface.Payments;
using System.Collections.Generic;

namespace AuraCloudInterface.Payments;

public class GetPaymentMethodWorkflowsForStoreResponse
{
    public Dictionary<int, PaymentMethodWorkflowForStore> Workflows { get; set; }
}
