/*
 * Settings for one payment method in a store: display name, enabled and visibility flags, order,
 * tills and key-value configuration.
 */
using AuraCloudInterface.Base;
using IntegrationInterface.Payments;

namespace AuraCloudInterface.Payments;

public class StorePaymentMethodSummary
{
    public PaymentMethod PaymentMethod { get; set; } = null!;

    public string DisplayName { get; set; } = null!;

    public bool IsEnabled { get; set; }

    public bool IsVisibleToCustomer { get; set; }

    public bool AutoBalanceCashup { get; set; }

    public int Order { get; set; }

    /// <summary>
    /// Starts null, unlike Configuration, which starts as an empty list.
    /// </summary>
    public IEnumerable<int> TillIds { get; set; } = null!;

    public IEnumerable<DataKeyValue> Configuration { get; set; } = new List<DataKeyValue>();
}
