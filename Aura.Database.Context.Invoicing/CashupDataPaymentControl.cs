/*
 * Entity for one payment type's control total in a cashup. It has an optional PaymentMethodId and
 * keeps a breakdown by sales channel in its child rows.
 */
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class CashupDataPaymentControl
{

    public long Id { get; set; }
    public long CashupDataId { get; set; }
    public string PaymentType { get; set; } = null!;
    public int? PaymentMethodId { get; set; }
    public decimal Total { get; set; }
    public virtual CashupDatum CashupData { get; set; } = null!;
    public virtual ICollection<CashupDataPaymentControlSalesChannel> CashupDataPaymentControlSalesChannels { get; set; } = new List<CashupDataPaymentControlSalesChannel>();
}
