/*
 * Result of posting a GRV: its resulting status and posting time.
 */
namespace AuraCloudInterface.Stock.Grv;

public record PostGrvResponse(GrvStatus Status, DateTime PostedAt);
