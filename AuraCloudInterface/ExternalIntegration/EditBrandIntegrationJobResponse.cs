/*
 * Response returned after a brand integration job is edited; it has no fields.
 */
namespace AuraCloudInterface.ExternalIntegration
{
    public class EditBrandIntegrationJobResponse
    {
    }
}
