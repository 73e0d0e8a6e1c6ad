/*
 * Key-value row for general store settings, read and upserted by SettingsContext.
 */
namespace Aura.Manager.InStore.SettingsDb;

public class StoreSetting
{
    public string Key { get; set; }
    public string Value { get; set; }
}
