/*
 * Entity row that ties a store, device and local id to one EmployeeLogin, through both
 * EmployeeLoginId and its EmployeeLogin navigation property.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class ActiveEmployeeLogin
{

    public long Id { get; set; }
    public string StoreId { get; set; } = null!;
    public string DeviceId { get; set; } = null!;
    public int LocalId { get; set; }
    public long EmployeeLoginId { get; set; }
    public virtual EmployeeLogin EmployeeLogin { get; set; } = null!;
}
