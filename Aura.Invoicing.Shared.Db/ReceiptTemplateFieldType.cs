/*
 * Lookup entity naming a receipt field type and listing the fields of that type. The list starts
 * empty.
 */
using System.Collections.Generic;

namespace Aura.Invoicing.Shared.Db
{
    public partial class ReceiptTemplateFieldType
    {
        public ReceiptTemplateFieldType()
        {
            ReceiptTemplateFields = new List<ReceiptTemplateField>();
        }

        public int Id { get; set; }
        public string Name { get; set; } = null!;

        public virtual ICollection<ReceiptTemplateField> ReceiptTemplateFields { get; set; }
    }
}
