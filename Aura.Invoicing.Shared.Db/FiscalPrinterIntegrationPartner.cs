/*
 * Describes a fiscal printer integration partner by name and whether it needs an in-store service;
 * each FiscalPrinterStoreProfile points to one partner.
 */
using System.Collections.Generic;

namespace Aura.Invoicing.Shared.Db;

public class FiscalPrinterIntegrationPartner
{
    public int Id { get; set; }

    public string Name { get; set; } = null!;

    public bool RequiresInStoreService { get; set; }

    public virtual ICollection<FiscalPrinterStoreProfile> FiscalPrinterStoreProfiles { get; set; } = new List<FiscalPrinterStoreProfile>();
}
