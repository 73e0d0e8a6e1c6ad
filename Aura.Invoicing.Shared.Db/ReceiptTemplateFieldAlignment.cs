/*
 * Lookup entity naming a field alignment, listing the receipt template fields that use it. The
 * constructor starts that list empty.
 */
using System.Collections.Generic;

namespace Aura.Invoicing.Shared.Db
{
    public partial class ReceiptTemplateFieldAlignment
    {
        public ReceiptTemplateFieldAlignment()
        {
            ReceiptTemplateFields = new List<ReceiptTemplateField>();
        }

        public int Id { get; set; }
        public string Name { get; set; } = null!;

        public virtual ICollection<ReceiptTemplateField> ReceiptTemplateFields { get; set; }
    }
}
