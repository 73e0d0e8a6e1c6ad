/*
 * Brand-scoped void reason that can be disabled and sorted by Order, with the invoices that
 * reference it.
 */
namespace Aura.Database.Context.Invoicing;

public class VoidReason
{
    
    public int Id { get; set; }

    public int BrandId { get; set; }

    public string Name { get; set; }

    public bool IsEnabled { get; set; }

    public int Order { get; set; }

    
    public virtual ICollection<Invoice> Invoices { get; set; } = new List<Invoice>();
    
}
