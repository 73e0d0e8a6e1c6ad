/*
 * Entity row that ties a store, device and local id to one EmployeeShift, and also stores the last
 * order number.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class ActiveEmployeeShift
{

    public long Id { get; set; }
    public string StoreId { get; set; } = null!;
    public int LocalId { get; set; }
    public string DeviceId { get; set; } = null!;
    public long EmployeeShiftId { get; set; }
    /// <summary>
    /// Nullable, so null means no order number is stored for this row.
    /// </summary>
    public int? LastOrderNumber { get; set; }
    public virtual EmployeeShift EmployeeShift { get; set; } = null!;
}
