/*
 * Request that adds a payment method to a store. It sets customer visibility, display name, sort
 * order, cash-up balancing and configuration pairs.
 */
using AuraCloudInterface.Base;
using IntegrationInterface.Payments;
using System.Collections.Generic;

namespace AuraCloudInterface.Payments;

public class AddPaymentMethodToStoreRequest
{
    public PaymentMethod PaymentMethod { get; set; }

    public bool IsVisibleToCustomer { get; set; }

    public string DisplayName { get; set; }

    public int Order { get; set; }

    public bool AutoBalanceCashup { get; set; }

    /// <summary>
    /// Starts as an empty list, so it is non-null unless a caller or deserializer sets it to null.
    /// </summary>
    public ICollection<DataKeyValue> Configuration { get; set; } = new List<DataKeyValue>();
}
