/*
 * Invoice states numbered implicitly from Normal 0 to Failed 3, so reordering them changes stored
 * values.
 */
namespace IntegrationInterface.Constants;

public enum InvoiceStatus
{
    Normal,
    OverringWithWastage,
    OverringWithoutWastage,
    Failed,
}
