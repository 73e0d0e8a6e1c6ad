/*
 * Returns the store identifier as a string, unlike the integer ids of the other create responses
 * here.
 */
namespace AuraCloudInterface.Stores;

public class CreateStoreResponse
{
    public string StoreId { get; set; }
}
