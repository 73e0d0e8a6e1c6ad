/*
 * Entity for a brand's versioned receipt layout of one receipt type. It owns its fields, each with
 * an Order value, and its device-type mappings.
 */
using System;
using System.Collections.Generic;

namespace Aura.Invoicing.Shared.Db
{
    public partial class ReceiptTemplate
    {
        /// <summary>
        /// Both collections start empty, so a new template can take fields and mappings before it
        /// is saved.
        /// </summary>
        public ReceiptTemplate()
        {
            ReceiptTemplateDeviceTypeMaps = new List<ReceiptTemplateDeviceTypeMap>();
            ReceiptTemplateFields = new List<ReceiptTemplateField>();
        }

        public int Id { get; set; }
        public int ReceiptTypeId { get; set; }
        public int BrandId { get; set; }
        public string Name { get; set; } = null!;
        public int Version { get; set; }

        public virtual ReceiptType ReceiptType { get; set; } = null!;
        public virtual ICollection<ReceiptTemplateDeviceTypeMap> ReceiptTemplateDeviceTypeMaps { get; set; }
        public virtual ICollection<ReceiptTemplateField> ReceiptTemplateFields { get; set; }
    }
}
