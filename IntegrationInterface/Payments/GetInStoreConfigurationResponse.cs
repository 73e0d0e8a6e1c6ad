namespace IntegrationInterface.Payments;

/// <summary>
/// The payment methods configured for a store, as the cloud answers them to an in-store service.
/// </summary>
public class GetInStoreConfigurationResponse
{
    public Dictionary<PaymentMethod, InStorePaymentConfiguration> PaymentMethodConfiguration { get; set; } = new();
}
