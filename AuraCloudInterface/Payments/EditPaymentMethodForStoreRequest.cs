/*
 * Replacement settings for a store payment method: enabled flag, display name, visibility, order,
 * cash-up balancing and configuration. It matches the add request but has IsEnabled and no method
 * id.
 */
using AuraCloudInterface.Base;
using System.Collections.Generic;

namespace AuraCloudInterface.Payments;

public class EditPaymentMethodForStoreRequest
{
    public bool IsEnabled { get; set; }

    public string DisplayName { get; set; }

    public bool IsVisibleToCustomer { get; set; }

    public int Order { get; set; }

    public bool AutoBalanceCashup { get; set; }

    public ICollection<DataKeyValue> Configuration { get; set; } = new List<DataKeyValue>();
}
