/*
 * Entity holding free-text notes for a cashup; one cashup can have several note rows.
 */
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class CashupDataNote
{

    public long Id { get; set; }
    public long CashupDataId { get; set; }
    public string Notes { get; set; } = null!;
    public virtual CashupDatum CashupData { get; set; } = null!;
}
