/*
 * Summarises one integration partner entry: its id, enabled flag, and integer counts held in
 * BrandIntegrations and StoreIntegrations.
 */
using AuraCloudInterface.Constants;

namespace AuraCloudInterface.ExternalIntegration
{
    public class IntegrationSummary
    {
        public IntegrationPartners IntegrationPartner { get; set; }
        public bool IsEnabled { get; set; }
        public int BrandIntegrations { get; set; }
        public int StoreIntegrations { get; set; }
        public int Id { get; set; }
    }
}
