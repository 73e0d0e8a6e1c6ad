/*
 * Entity for one employee's cashup on a device, running from StartedAt to EndedAt, with time and
 * additional wage figures. It links up to an optional till cashup, shop cashup and CouchDocument,
 * and down to the employee's logins and invoices.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class EmployeeCashup
{

    public long Id { get; set; }
    public string StoreId { get; set; } = null!;
    public string DeviceId { get; set; } = null!;
    public int LocalId { get; set; }
    public string EmployeeNumber { get; set; } = null!;
    public int? StoreTillId { get; set; }
    public DateTime StartedAt { get; set; }
    /// <summary>
    /// EndedAt is required, while PostedAt is nullable, so null means no posting time is stored.
    /// </summary>
    public DateTime EndedAt { get; set; }
    public DateTime? PostedAt { get; set; }
    public decimal TimeWages { get; set; }
    public decimal AdditionalWages { get; set; }
    /// <summary>
    /// The till cashup can be referenced by document id string, by TillCashupId, or by both.
    /// </summary>
    public string? TillCashupDocumentId { get; set; }
    public long? TillCashupId { get; set; }
    /// <summary>
    /// Transaction and login document ids are held here as strings, while the EmployeeLogins and
    /// Invoices navigations carry the actual relations.
    /// </summary>
    public string? TransactionDocumentIds { get; set; }
    public string? EmployeeLoginDocumentIds { get; set; }
    public long? ShopCashupId { get; set; }
    /// <summary>
    /// The cloud device, virtual device and POS user ids are optional and sit beside the required
    /// DeviceId and LocalId.
    /// </summary>
    public string? CloudDeviceId { get; set; }
    public int? VirtualDeviceId { get; set; }
    public long? CouchDocumentId { get; set; }
    public int? PosUserId { get; set; }
    public virtual CouchDocument? CouchDocument { get; set; }
    public virtual ShopCashup? ShopCashup { get; set; }
    public virtual TillCashup? TillCashup { get; set; }
    public virtual ICollection<EmployeeLogin> EmployeeLogins { get; set; } = new List<EmployeeLogin>();
    public virtual ICollection<Invoice> Invoices { get; set; } = new List<Invoice>();
}
