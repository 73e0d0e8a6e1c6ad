/*
 * Entity recording, for one sales channel in a cashup, an integer count of sales and their amount.
 */
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class CashupDataSalesChannelRecord
{

    public long Id { get; set; }
    public long CashupDataId { get; set; }
    public int SalesChannelId { get; set; }
    public int Count { get; set; }
    public decimal Amount { get; set; }
    public virtual CashupDatum CashupData { get; set; } = null!;
}
