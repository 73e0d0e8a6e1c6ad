/*
 * Entity for one expense in a cashup that carries a GrvId, a supplier name and an amount, and is
 * identified by a UniqueId.
 */
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class CashupDataGrvExpense
{

    public long Id { get; set; }
    public long CashupDataId { get; set; }
    public string UniqueId { get; set; } = null!;
    public string GrvId { get; set; } = null!;
    public string Supplier { get; set; } = null!;
    public decimal Amount { get; set; }
    public virtual CashupDatum CashupData { get; set; } = null!;
}
