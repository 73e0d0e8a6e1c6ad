/*
 * Entity for one wage expense in a cashup, with a UniqueId, description, date and amount.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class CashupDataWageExpense
{

    public long Id { get; set; }
    public long CashupDataId { get; set; }
    public string UniqueId { get; set; } = null!;
    public string Description { get; set; } = null!;
    public DateTime Date { get; set; }
    public decimal Amount { get; set; }
    /// <summary>
    /// The employee reference is optional: by document id string, by EmployeeLoginId, by both or by
    /// neither.
    /// </summary>
    public string? EmployeeLoginDocumentId { get; set; }
    public long? EmployeeLoginId { get; set; }
    public virtual CashupDatum CashupData { get; set; } = null!;
    public virtual EmployeeLogin? EmployeeLogin { get; set; }
}
