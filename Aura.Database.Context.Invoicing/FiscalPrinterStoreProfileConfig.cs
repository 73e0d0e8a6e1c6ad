/*
 * One DataKey/DataValue setting for a fiscal printer store profile; StoreId holds that profile's
 * Id, reached through Store.
 */
namespace Aura.Database.Context.Invoicing;

public class FiscalPrinterStoreProfileConfig
{
    public int Id { get; set; }

    public string StoreId { get; set; } = null!;

    public string DataKey { get; set; } = null!;

    public string DataValue { get; set; } = null!;

    public virtual FiscalPrinterStoreProfile Store { get; set; } = null!;
}
