/*
 * Entity for a brand's named void reason, with an enabled flag and an Order value, listing the
 * invoices that reference it. That list starts empty.
 */
using System.Collections.Generic;

namespace Aura.Invoicing.Shared.Db
{
    public partial class VoidReason
    {
        public VoidReason()
        {
            Invoices = new List<Invoice>();
        }

        public int Id { get; set; }
        public int BrandId { get; set; }
        public string Name { get; set; } = null!;
        public bool IsEnabled { get; set; }
        public int Order { get; set; }

        public virtual ICollection<Invoice> Invoices { get; set; }
    }
}
