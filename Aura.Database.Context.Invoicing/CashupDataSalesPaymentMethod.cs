/*
 * Entity for one payment method's sales total in a cashup, with child rows that split it by sales
 * channel.
 */
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class CashupDataSalesPaymentMethod
{

    public long Id { get; set; }
    public long CashupDataId { get; set; }
    public int PaymentMethodId { get; set; }
    public decimal TotalAmount { get; set; }
    /// <summary>
    /// This nullable total with gratuities sits beside the required TotalAmount, so null means no
    /// gratuity-inclusive figure is stored.
    /// </summary>
    public decimal? TotalIncludingGratuities { get; set; }
    public virtual CashupDatum CashupData { get; set; } = null!;
    public virtual ICollection<CashupDataSalesPaymentMethodSalesChannel> CashupDataSalesPaymentMethodSalesChannels { get; set; } = new List<CashupDataSalesPaymentMethodSalesChannel>();
}
