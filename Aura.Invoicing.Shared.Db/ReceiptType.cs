/*
 * Lookup entity naming a receipt type, with the templates of that type and the device-type
 * mappings that refer to it. Both lists start empty.
 */
using System.Collections.Generic;

namespace Aura.Invoicing.Shared.Db
{
    public partial class ReceiptType
    {
        public ReceiptType()
        {
            ReceiptTemplateDeviceTypeMaps = new List<ReceiptTemplateDeviceTypeMap>();
            ReceiptTemplates = new List<ReceiptTemplate>();
        }

        public int Id { get; set; }
        public string Name { get; set; } = null!;

        public virtual ICollection<ReceiptTemplateDeviceTypeMap> ReceiptTemplateDeviceTypeMaps { get; set; }
        public virtual ICollection<ReceiptTemplate> ReceiptTemplates { get; set; }
    }
}
