/*
 * Per-store fiscal printer setup: its string Id is what FiscalPrinterStoreProfileConfig.StoreId
 * points at, and it names one integration partner, an enabled flag and key/value config rows.
 */
using System.Collections.Generic;

namespace Aura.Database.Context.Invoicing;

public class FiscalPrinterStoreProfile
{
    public string Id { get; set; } = null!;

    public int FiscalPrinterIntegrationPartnerId { get; set; }

    public bool IsEnabled { get; set; }

    public virtual FiscalPrinterIntegrationPartner FiscalPrinterIntegrationPartner { get; set; } = null!;

    public virtual ICollection<FiscalPrinterStoreProfileConfig> FiscalPrinterStoreProfileConfigs { get; set; } = new List<FiscalPrinterStoreProfileConfig>();
}
