/*
 * Returns the id of the configuration record created for the brand integration.
 */
namespace AuraCloudInterface.ExternalIntegration
{
    public class CreateIntegrationForBrandResponse
    {
        public int CreatedConfigurationId { get; set; }
    }
}
