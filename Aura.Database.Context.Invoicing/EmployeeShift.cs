/*
 * Holds one shift row: which employee login worked on which device in which store, when it started
 * and, if set, when it ended, with optional links to a stored document, active-shift records and
 * the invoices taken during it.
 */
using System;
using System.Collections.Generic;

namespace Aura.Database.Context.Invoicing;

public class EmployeeShift
{
    public long Id { get; set; }

    /// <summary>
    /// The null! initializer only silences nullable warnings; the string is still null until a
    /// caller or loader sets it.
    /// </summary>
    public string StoreId { get; set; } = null!;

    public string DeviceId { get; set; } = null!;

    public int DeviceShiftId { get; set; }

    public string EmployeeLogin { get; set; } = null!;

    public DateTime StartTimestamp { get; set; }

    public DateTime? EndTimestamp { get; set; }

    public string? ExternalId { get; set; }

    public bool? Posted { get; set; }

    public int? StoreTillId { get; set; }

    public int? VirtualDeviceId { get; set; }

    public string? CloudDeviceId { get; set; }

    public long? CouchDocumentId { get; set; }

    public virtual CouchDocument? CouchDocument { get; set; }

    public virtual ICollection<ActiveEmployeeShift> ActiveEmployeeShifts { get; set; } = new List<ActiveEmployeeShift>();

    public virtual ICollection<Invoice> Invoices { get; set; } = new List<Invoice>();
}
