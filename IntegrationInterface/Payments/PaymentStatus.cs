/*
 * Payment lifecycle states numbered from Requested 1 through Created 9.
 */
namespace IntegrationInterface.Payments;

public enum PaymentStatus
{
    Requested = 1,
    InProgress,
    Cancelled,
    Completed,
    Failed,
    Reversing,
    Reversed,
    Pending,
    Created
}
