/*
 * Entity for one till float expense in a cashup, with a UniqueId, description, date and amount.
 */
using System;

using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class CashupDataTillFloatExpense
{

    public long Id { get; set; }
    public long CashupDataId { get; set; }
    public string UniqueId { get; set; } = null!;
    public string Description { get; set; } = null!;
    public DateTime Date { get; set; }
    public decimal Amount { get; set; }
    public virtual CashupDatum CashupData { get; set; } = null!;
}
