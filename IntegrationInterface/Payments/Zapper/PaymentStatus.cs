/*
 * Zapper payment result codes: Success is 1 and Failed is 2, so a default 0 matches neither.
 */
namespace IntegrationInterface.Payments.Zapper;

public enum PaymentStatus
{
    Success = 1,
    Failed = 2
}
