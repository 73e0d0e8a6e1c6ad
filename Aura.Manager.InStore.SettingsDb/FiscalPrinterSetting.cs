/*
 * Key-value row for fiscal printer settings, stored and upserted by SettingsContext.
 */
namespace Aura.Manager.InStore.SettingsDb;

public class FiscalPrinterSetting
{
    public string Key { get; set; }
    public string Value { get; set; }
}
