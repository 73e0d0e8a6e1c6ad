/*
 * Enables or disables a fiscal printer partner for a store; the string Id is the key that
 * FiscalPrinterStoreProfileConfig.StoreId refers to through its Store property.
 */
using System.Collections.Generic;

namespace Aura.Invoicing.Shared.Db;

public class FiscalPrinterStoreProfile
{
    public string Id { get; set; } = null!;

    public int FiscalPrinterIntegrationPartnerId { get; set; }

    public bool IsEnabled { get; set; }

    public virtual FiscalPrinterIntegrationPartner FiscalPrinterIntegrationPartner { get; set; } = null!;

    public virtual ICollection<FiscalPrinterStoreProfileConfig> FiscalPrinterStoreProfileConfigs { get; set; } = new List<FiscalPrinterStoreProfileConfig>();
}
