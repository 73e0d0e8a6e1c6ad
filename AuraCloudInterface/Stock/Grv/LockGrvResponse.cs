/*
 * Read-only lock result: the constructor sets the Grv status and LockedAt time.
 */
namespace AuraCloudInterface.Stock.Grv;

public class LockGrvResponse
{
    public LockGrvResponse(GrvStatus status, DateTime lockedAt)
    {
        Status = status;
        LockedAt = lockedAt;
    }
    public GrvStatus Status { get; }
    public DateTime LockedAt { get; }
}
