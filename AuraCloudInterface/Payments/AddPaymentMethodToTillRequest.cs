/*
 * Request that adds a payment method to a till. It inherits DataKeyValue members, and its
 * Configuration starts null, unlike the store request.
 */
using AuraCloudInterface.Base;
using System.Collections.Generic;

namespace AuraCloudInterface.Payments;

public class AddPaymentMethodToTillRequest : DataKeyValue
{
    public int TillId { get; set; }

    public ICollection<DataKeyValue> Configuration { get; set; }
}
