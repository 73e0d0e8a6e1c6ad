/*
 * Holds only the new configuration pairs for a till payment method. The list starts null.
 */
using AuraCloudInterface.Base;
using System.Collections.Generic;

namespace AuraCloudInterface.Payments;

public class EditPaymentMethodForTillRequest
{
    public ICollection<DataKeyValue> Configuration { get; set; }
}
