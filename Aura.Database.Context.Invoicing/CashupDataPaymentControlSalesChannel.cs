/*
 * Entity that splits one payment control total by sales channel; SalesChannelId is a plain integer
 * with no navigation property.
 */
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class CashupDataPaymentControlSalesChannel
{

    public long Id { get; set; }
    public long CashupDataPaymentControlId { get; set; }
    public int SalesChannelId { get; set; }
    public decimal Amount { get; set; }
    public virtual CashupDataPaymentControl CashupDataPaymentControl { get; set; } = null!;
}
