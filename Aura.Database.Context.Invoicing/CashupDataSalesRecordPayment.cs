/*
 * Entity for one payment within a cashup sales record, with a required payment type, an optional
 * method id, an amount and an optional gratuity.
 */
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class CashupDataSalesRecordPayment
{

    public long Id { get; set; }
    public long CashupDataSalesRecordId { get; set; }
    public string PaymentType { get; set; } = null!;
    public int? PaymentMethodId { get; set; }
    public decimal Amount { get; set; }
    public decimal? Gratuity { get; set; }
    public virtual CashupDataSalesRecord CashupDataSalesRecord { get; set; } = null!;
}
