/*
 * Lookup entity that names an address type; each CustomerAddress points to one through
 * CustomerAddressTypeId.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class CustomerAddressType
{

    public int Id { get; set; }
    public string Name { get; set; } = null!;
    public virtual ICollection<CustomerAddress> CustomerAddresses { get; set; } = new List<CustomerAddress>();
}
