/*
 * Renames a payment method and sets whether it is enabled.
 */
namespace AuraCloudInterface.Payments;

public class EditPaymentMethodRequest
{
    public string Name { get; set; }

    public bool IsEnabled { get; set; }
}
