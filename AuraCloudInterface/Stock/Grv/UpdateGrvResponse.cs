/*
 * Result of updating a GRV: only its resulting status.
 */
namespace AuraCloudInterface.Stock.Grv;

public record UpdateGrvResponse(GrvStatus Status);
