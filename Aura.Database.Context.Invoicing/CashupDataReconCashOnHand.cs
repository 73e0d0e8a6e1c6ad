/*
 * Entity for one counted denomination in a cashup, storing UnitValue, Quantity and Amount as
 * separate decimals.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class CashupDataReconCashOnHand
{

    public long Id { get; set; }
    public long CashupDataId { get; set; }
    public DateTime Date { get; set; }
    public string UniqueId { get; set; } = null!;
    public string Denomination { get; set; } = null!;
    public decimal UnitValue { get; set; }
    /// <summary>
    /// Quantity is a decimal rather than an int, and Amount is stored, not computed, in this class.
    /// </summary>
    public decimal Quantity { get; set; }
    public decimal Amount { get; set; }
    public virtual CashupDatum CashupData { get; set; } = null!;
}
