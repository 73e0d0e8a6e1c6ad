namespace Aura.Manager.InStore.SettingsDb;

/// <summary>
/// Payment settings for a specific payment provider
/// </summary>
public class PaymentSetting
{
    /// <summary>
    /// The unique Id for this payment setting that represents the provider integration
    /// </summary>
    public int Id { get; set; }
    /// <summary>
    /// The serialized configuration data specific for this payment provider 
    /// </summary>
    public string ConfigData { get; set; }
}
