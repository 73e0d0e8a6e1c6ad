/*
 * Entity for one employee login session on a device, running from StartTimestamp to an optional
 * EndTimestamp. It can attach to an employee cashup, a till cashup and a shop cashup, each through
 * a nullable id. Active login rows point to it, and so do cashup float-issued, float-received and
 * wage expense rows. Invoices also point to it in two roles, as driver and as waiter.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class EmployeeLogin 
{

    public long Id { get; set; }
    public string StoreId { get; set; } = null!;
    public string DeviceId { get; set; } = null!;
    public int DeviceLoginId { get; set; }
    /// <summary>
    /// This is a required string. The 1 suffix keeps its name apart from the class name, because C#
    /// does not allow a member to share its enclosing type's name.
    /// </summary>
    public string EmployeeLogin1 { get; set; } = null!;
    public DateTime StartTimestamp { get; set; }
    /// <summary>
    /// A null EndTimestamp means no end time is stored for this session.
    /// </summary>
    public DateTime? EndTimestamp { get; set; }
    public string? SyncDocumentId { get; set; }
    public long? EmployeeCashupId { get; set; }
    public long? TillCashupId { get; set; }
    public long? ShopCashupId { get; set; }
    public string? CloudDeviceId { get; set; }
    public int? PosUserId { get; set; }
    public int? VirtualDeviceId { get; set; }
    /// <summary>
    /// LockedTimestamp is nullable and is independent of the start and end times in this class.
    /// </summary>
    public DateTime? LockedTimestamp { get; set; }
    public virtual EmployeeCashup? EmployeeCashup { get; set; }
    public virtual ShopCashup? ShopCashup { get; set; }
    public virtual TillCashup? TillCashup { get; set; }
    public virtual ICollection<ActiveEmployeeLogin> ActiveEmployeeLogins { get; set; } = new List<ActiveEmployeeLogin>();
    public virtual ICollection<CashupDataEmployeeFloatIssuedExpense> CashupDataEmployeeFloatIssuedExpenses { get; set; } = new List<CashupDataEmployeeFloatIssuedExpense>();
    public virtual ICollection<CashupDataEmployeeFloatReceivedExpense> CashupDataEmployeeFloatReceivedExpenses { get; set; } = new List<CashupDataEmployeeFloatReceivedExpense>();
    public virtual ICollection<CashupDataWageExpense> CashupDataWageExpenses { get; set; } = new List<CashupDataWageExpense>();
    /// <summary>
    /// These are two separate invoice collections, so one login can appear as the driver on some
    /// invoices and as the waiter on others.
    /// </summary>
    public virtual ICollection<Invoice> InvoiceDriverLogins { get; set; } = new List<Invoice>();
    public virtual ICollection<Invoice> InvoiceWaiterLogins { get; set; } = new List<Invoice>();
}
