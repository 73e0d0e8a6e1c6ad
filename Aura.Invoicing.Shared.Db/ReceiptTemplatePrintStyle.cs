/*
 * Lookup entity naming a print style, reached from fields through
 * ReceiptTemplateFieldPrintStyleMap. The constructor starts that link list empty.
 */
using System.Collections.Generic;

namespace Aura.Invoicing.Shared.Db
{
    public partial class ReceiptTemplatePrintStyle
    {
        public ReceiptTemplatePrintStyle()
        {
            ReceiptTemplateFieldPrintStyleMaps = new List<ReceiptTemplateFieldPrintStyleMap>();
        }

        public int Id { get; set; }
        public string Name { get; set; } = null!;

        public virtual ICollection<ReceiptTemplateFieldPrintStyleMap> ReceiptTemplateFieldPrintStyleMaps { get; set; }
    }
}
