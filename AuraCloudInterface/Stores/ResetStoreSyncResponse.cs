/*
 * Empty result type that declares no members.
 */
namespace AuraCloudInterface.Stores;

public class ResetStoreSyncResponse
{
    
}
