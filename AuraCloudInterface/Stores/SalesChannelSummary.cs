/*
 * Extends EntityNameSummary with the same channel flags and Order as the create request, plus an
 * IsEnabled flag.
 */
using AuraCloudInterface.Base;

namespace AuraCloudInterface.Stores;

public class SalesChannelSummary: EntityNameSummary
{
    public bool HasAccount { get; set; }

    public bool AlwaysUseAccount { get; set; }

    public bool IsForIntegrationPartner { get; set; }

    public int Order { get; set; }

    public bool ExcludeFromRecon { get; set; }

    public bool IsEnabled { get; set; }

    public bool RequiresReference { get; set; }
}
