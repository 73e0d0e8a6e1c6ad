/*
 * Returns the id of the brand integration job that an add request created.
 */
namespace AuraCloudInterface.ExternalIntegration
{
    public class AddBrandIntegrationJobResponse
    {
        public int CreatedBrandJobId { get; set; }
    }
}
