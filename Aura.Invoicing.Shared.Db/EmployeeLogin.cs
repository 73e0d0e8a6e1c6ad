/*
 * Holds one employee login session on a device in a store, running from StartTimestamp to an
 * optional EndTimestamp, with optional links to the employee, till and shop cashups it is counted
 * in. Each nullable cashup id sits beside a matching nullable reference property. The collections
 * list the active-login rows, float and wage expense rows, and invoices that point back at this
 * login.
 */
using System;
using System.Collections.Generic;

namespace Aura.Invoicing.Shared.Db;

public class EmployeeLogin
{
    public long Id { get; set; }

    /// <summary>
    /// These non-nullable strings start as null through null!, so a new instance reads null until
    /// they are assigned.
    /// </summary>
    public string StoreId { get; set; } = null!;

    public string DeviceId { get; set; } = null!;

    public int DeviceLoginId { get; set; }

    /// <summary>
    /// The name EmployeeLogin1 is used because a C# member cannot share the name of its enclosing
    /// type.
    /// </summary>
    public string EmployeeLogin1 { get; set; } = null!;

    public DateTime StartTimestamp { get; set; }

    public DateTime? EndTimestamp { get; set; }

    public string? SyncDocumentId { get; set; }

    public long? EmployeeCashupId { get; set; }

    public long? TillCashupId { get; set; }

    public long? ShopCashupId { get; set; }

    public string? CloudDeviceId { get; set; }

    public int? PosUserId { get; set; }

    public int? VirtualDeviceId { get; set; }

    public DateTime? LockedTimestamp { get; set; }

    public virtual ICollection<ActiveEmployeeLogin> ActiveEmployeeLogins { get; set; } = new List<ActiveEmployeeLogin>();

    public virtual ICollection<CashupDataEmployeeFloatIssuedExpense> CashupDataEmployeeFloatIssuedExpenses { get; set; } = new List<CashupDataEmployeeFloatIssuedExpense>();

    public virtual ICollection<CashupDataEmployeeFloatReceivedExpense> CashupDataEmployeeFloatReceivedExpenses { get; set; } = new List<CashupDataEmployeeFloatReceivedExpense>();

    public virtual ICollection<CashupDataWageExpense> CashupDataWageExpenses { get; set; } = new List<CashupDataWageExpense>();

    public virtual EmployeeCashup? EmployeeCashup { get; set; }

    /// <summary>
    /// Invoice.DriverLogin and Invoice.WaiterLogin both point at EmployeeLogin, so each relation
    /// needs its own collection: this one and InvoiceWaiterLogins.
    /// </summary>
    public virtual ICollection<Invoice> InvoiceDriverLogins { get; set; } = new List<Invoice>();

    public virtual ICollection<Invoice> InvoiceWaiterLogins { get; set; } = new List<Invoice>();

    public virtual ShopCashup? ShopCashup { get; set; }

    public virtual TillCashup? TillCashup { get; set; }
}
