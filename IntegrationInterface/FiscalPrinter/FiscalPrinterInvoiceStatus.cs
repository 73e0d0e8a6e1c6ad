/*
 * Fiscal printer invoice outcomes numbered explicitly from Pending 1, so 0 matches no member.
 */
namespace IntegrationInterface.FiscalPrinter;

public enum FiscalPrinterInvoiceStatus
{
    Pending = 1,
    Accepted = 2,
    Rejected = 3,
    Error = 4,
    DelayedAccepted = 5
}
