/*
 * Returns the id of the store integration job that an add request created.
 */
namespace AuraCloudInterface.ExternalIntegration
{
    public class AddStoreIntegrationJobResponse
    {
        public int CreatedStoreJobId { get; set; }
    }
}
