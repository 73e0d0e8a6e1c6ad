/*
 * Entity for one field in a receipt template, with its position, type, alignment and print styles.
 * The constructor starts the print-style links empty.
 */
using System.Collections.Generic;

namespace Aura.Invoicing.Shared.Db
{
    public partial class ReceiptTemplateField
    {
        public ReceiptTemplateField()
        {
            ReceiptTemplateFieldPrintStyleMaps = new List<ReceiptTemplateFieldPrintStyleMap>();
        }

        public int Id { get; set; }
        public int ReceiptTemplateId { get; set; }
        /// <summary>
        /// Order is a plain int, and nothing here keeps it unique within a template.
        /// </summary>
        public int Order { get; set; }
        public int ReceiptTemplateFieldTypeId { get; set; }
        public int ReceiptTemplateFieldAlignmentId { get; set; }
        public string Name { get; set; } = null!;
        /// <summary>
        /// Optional, and stored as plain text rather than as a key, so no relation backs it.
        /// </summary>
        public string? ConditionalUponFieldName { get; set; }
        public string? Prefix { get; set; }

        public virtual ReceiptTemplate ReceiptTemplate { get; set; } = null!;
        public virtual ReceiptTemplateFieldAlignment ReceiptTemplateFieldAlignment { get; set; } = null!;
        public virtual ReceiptTemplateFieldType ReceiptTemplateFieldType { get; set; } = null!;
        public virtual ICollection<ReceiptTemplateFieldPrintStyleMap> ReceiptTemplateFieldPrintStyleMaps { get; set; }
    }
}
