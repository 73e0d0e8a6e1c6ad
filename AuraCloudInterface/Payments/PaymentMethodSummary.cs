/*
 * Describes one payment method: its identifier, its name, whether it is enabled, and whether it is
 * an integrated payment.
 */
using IntegrationInterface.Payments;

namespace AuraCloudInterface.Payments;

public class PaymentMethodSummary
{
    public PaymentMethod PaymentMethod { get; set; }

    public string Name { get; set; }

    public bool IsEnabled { get; set; }

    public bool IsIntegratedPayment { get; set; }
}
