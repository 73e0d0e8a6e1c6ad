using System.Collections.Generic;
using AuraCloudInterface.Base;
using IntegrationInterface.Payments;

namespace AuraCloudInterface.Payments;

/// <summary>
/// Contains the summary of a payment method applied to a <see cref="Till"/>
/// </summary>
public class TillPaymentMethodSummary
{
    /// <summary>
    /// Gets or sets the id of this payment method
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    ///     Gets or sets the payment method enumerator type.
    /// </summary>
    public PaymentMethod PaymentMethod { get; set; }

    /// <summary>
    ///     Gets or sets the provider configuration -- implementor's choice.
    /// </summary>
    public IEnumerable<DataKeyValue> Configuration { get; set; } = new List<DataKeyValue>();

    /// <summary>
    ///     Gets or sets the till id
    /// </summary>
    public int TillId { get; set; }
}
