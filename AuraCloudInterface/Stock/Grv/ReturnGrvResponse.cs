/*
 * Result of returning a GRV: its resulting status and posting time.
 */
namespace AuraCloudInterface.Stock.Grv;

public record ReturnGrvResponse(GrvStatus Status, DateTime PostedAt);
