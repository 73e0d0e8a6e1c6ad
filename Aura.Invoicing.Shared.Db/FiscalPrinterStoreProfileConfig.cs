/*
 * Holds one DataKey/DataValue setting for a store's fiscal printer profile; Store is that profile,
 * matched by StoreId.
 */
namespace Aura.Invoicing.Shared.Db;

public class FiscalPrinterStoreProfileConfig
{
    public int Id { get; set; }

    public string StoreId { get; set; } = null!;

    public string DataKey { get; set; } = null!;

    public string DataValue { get; set; } = null!;

    public virtual FiscalPrinterStoreProfile Store { get; set; } = null!;
}
