/*
 * Entity for one foreign currency amount in a cashup, identified by a UniqueId, with a description
 * and date.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class CashupDataForeignCurrency
{

    public long Id { get; set; }
    public long CashupDataId { get; set; }
    public string UniqueId { get; set; } = null!;
    public string Description { get; set; } = null!;
    public DateTime Date { get; set; }
    public decimal Amount { get; set; }
    /// <summary>
    /// ExchangeRate, Symbol and DecimalPlaces are all nullable, so an amount can be stored without
    /// any conversion or display details.
    /// </summary>
    public decimal? ExchangeRate { get; set; }
    public string? Symbol { get; set; }
    public int? DecimalPlaces { get; set; }
    public virtual CashupDatum CashupData { get; set; } = null!;
}
