/*
 * Pairs a brand-level global name with its payment method identifier.
 */
using IntegrationInterface.Payments;

namespace AuraCloudInterface.Payments;

public class BrandPaymentMethodSummary
{
    public string GlobalName { get; set; }

    public PaymentMethod PaymentMethodId { get; set; }
}
