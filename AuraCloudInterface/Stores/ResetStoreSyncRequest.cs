/*
 * Holds one flag, DeleteExistingSettings, which is false unless set.
 */
namespace AuraCloudInterface.Stores;

public class ResetStoreSyncRequest
{
    public bool DeleteExistingSettings { get; set; }
}
