/*
 * Result of receiving a GRV, optionally linked to a return GRV.
 */
namespace AuraCloudInterface.Stock.Grv;

/// <summary>
/// ReturnGrvId is nullable, so a receive may carry no linked return.
/// </summary>
public record ReceiveGrvResponse(GrvStatus Status, DateTime PostedAt, int? ReturnGrvId);
