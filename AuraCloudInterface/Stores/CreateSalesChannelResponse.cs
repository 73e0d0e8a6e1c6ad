/*
 * Carries one integer identifier for the created channel, 0 until assigned.
 */
namespace AuraCloudInterface.Stores;

public class CreateSalesChannelResponse
{
    public int CreatedSalesChannelId { get; set; }
}
