/*
 * Records one employee shift on a store device, with a start time, an optional end time and an
 * external id, and optionally links the shift to a CouchDocument row through CouchDocumentId.
 */
using System;
using System.Collections.Generic;

namespace Aura.Invoicing.Shared.Db;

public class EmployeeShift
{
    public long Id { get; set; }

    public string StoreId { get; set; } = null!;

    public string DeviceId { get; set; } = null!;

    public int DeviceShiftId { get; set; }

    /// <summary>
    /// The employee is held here as a login string, not as a reference to an EmployeeLogin row.
    /// </summary>
    public string EmployeeLogin { get; set; } = null!;

    public DateTime StartTimestamp { get; set; }

    public DateTime? EndTimestamp { get; set; }

    public string ExternalId { get; set; } = null!;

    public bool? Posted { get; set; }

    public int? StoreTillId { get; set; }

    public int? VirtualDeviceId { get; set; }

    public string? CloudDeviceId { get; set; }

    public long? CouchDocumentId { get; set; }

    public virtual ICollection<ActiveEmployeeShift> ActiveEmployeeShifts { get; set; } = new List<ActiveEmployeeShift>();

    public virtual CouchDocument? CouchDocument { get; set; }

    public virtual ICollection<Invoice> Invoices { get; set; } = new List<Invoice>();
}
