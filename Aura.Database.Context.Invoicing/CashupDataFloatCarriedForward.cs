/*
 * Entity for one float amount carried forward in a cashup, identified by a UniqueId and carrying a
 * description and date.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class CashupDataFloatCarriedForward
{

    public long Id { get; set; }
    public long CashupDataId { get; set; }
    public string UniqueId { get; set; } = null!;
    public string Description { get; set; } = null!;
    public DateTime Date { get; set; }
    public decimal Amount { get; set; }
    public virtual CashupDatum CashupData { get; set; } = null!;
}
