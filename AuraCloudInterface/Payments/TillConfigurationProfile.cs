namespace AuraCloudInterface.Payments;

/// <summary>
/// Contains payment method information for synchronising a payment method.    
/// </summary>
public class TillConfigurationProfile
{
    /// <summary>
    /// Gets or sets the id of the till
    /// </summary>
    public string TillId { get; set; }

    /// <summary>
    ///     Gets or sets a object that defines the configuration for a payment method.
    /// </summary>
    public object Configuration { get; set; }
}
