/*
 * Entity for one kitchen workflow step of an invoice on a virtual device, tied to a CouchDocument
 * and owning basket-set records. The constructor starts that collection empty, so new steps can be
 * filled without null checks.
 */
using System.Collections.Generic;

namespace Aura.Invoicing.Shared.Db
{
    public partial class KitchenStep
    {
        public KitchenStep()
        {
            KitchenStepBasketSets = new List<KitchenStepBasketSet>();
        }

        public ulong Id { get; set; }
        public long InvoiceId { get; set; }
        public int KitchenWorkflowStepId { get; set; }
        public int VirtualDeviceId { get; set; }
        public long CouchDocumentId { get; set; }

        public virtual CouchDocument CouchDocument { get; set; } = null!;
        public virtual Invoice Invoice { get; set; } = null!;
        public virtual ICollection<KitchenStepBasketSet> KitchenStepBasketSets { get; set; }
    }
}
