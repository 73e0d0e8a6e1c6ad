/*
 * Entity holding control figures for one sales channel in a cashup: a count and a total amount.
 */
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class CashupDataSalesChannelControl
{

    public long Id { get; set; }
    public long CashupDataId { get; set; }
    public int SalesChannelId { get; set; }
    /// <summary>
    /// Count is a decimal here, while CashupDataSalesChannelRecord stores its count as an int.
    /// </summary>
    public decimal Count { get; set; }
    public decimal TotalAmount { get; set; }
    public virtual CashupDatum CashupData { get; set; } = null!;
}
