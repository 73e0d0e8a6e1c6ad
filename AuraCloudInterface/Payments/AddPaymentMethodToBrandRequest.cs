/*
 * Request that attaches a payment method to a brand with key-value configuration. Configuration
 * starts as an empty list rather than null.
 */
using AuraCloudInterface.Base;
using IntegrationInterface.Payments;
using System.Collections.Generic;

namespace AuraCloudInterface.Payments;

public class AddPaymentMethodToBrandRequest
{
    public PaymentMethod PaymentMethodId { get; set; }

    public ICollection<DataKeyValue> Configuration { get; set; } = new List<DataKeyValue>();
}
