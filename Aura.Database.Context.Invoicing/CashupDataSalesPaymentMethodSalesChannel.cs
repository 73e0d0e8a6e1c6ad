/*
 * Entity holding the share of one payment method's sales total that belongs to a single sales
 * channel id.
 */
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class CashupDataSalesPaymentMethodSalesChannel
{

    public long Id { get; set; }
    public long CashupDataSalesPaymentMethodId { get; set; }
    public int SalesChannelId { get; set; }
    public decimal Amount { get; set; }
    public virtual CashupDataSalesPaymentMethod CashupDataSalesPaymentMethod { get; set; } = null!;
}
