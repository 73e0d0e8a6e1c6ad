using System.Collections.Generic;

namespace Aura.Database.Context.Invoicing;

/// <summary>
/// Lookup row for an integration partner; each store profile points at exactly one.
/// </summary>
public class FiscalPrinterIntegrationPartner
{
    public int Id { get; set; }

    public string Name { get; set; } = null!;

    /// <summary>
    /// Does the partner need a separate service running in the store (typically on a Windows environment)
    /// </summary>
    public bool RequiresInStoreService { get; set; }

    /// <summary>
    /// Every store profile that uses this partner.
    /// </summary>
    public virtual ICollection<FiscalPrinterStoreProfile> FiscalPrinterStoreProfiles { get; set; } = new List<FiscalPrinterStoreProfile>();
}
