/*
 * Entity for one float-received amount within a cashup, with a UniqueId, date, description and
 * amount.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class CashupDataEmployeeFloatReceivedExpense
{

    public long Id { get; set; }
    public long CashupDataId { get; set; }
    /// <summary>
    /// The employee can be referenced by document id string, by EmployeeLoginId, by both or by
    /// neither, since both fields are nullable.
    /// </summary>
    public string? EmployeeLoginDocumentId { get; set; }
    public long? EmployeeLoginId { get; set; }
    public string UniqueId { get; set; } = null!;
    public DateTime Date { get; set; }
    public string Description { get; set; } = null!;
    public decimal Amount { get; set; }
    public virtual CashupDatum CashupData { get; set; } = null!;
    public virtual EmployeeLogin? EmployeeLogin { get; set; }
}
