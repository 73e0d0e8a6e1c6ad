/*
 * Extends EntityNameSummary with one Enabled flag, which is false by default.
 */
using AuraCloudInterface.Base;

namespace AuraCloudInterface.Stores;

public class PricingTierSummary : EntityNameSummary
{ 
    public bool Enabled { get; set; }
}
