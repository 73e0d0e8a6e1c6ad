/*
 * Entity mapping a receipt template to a device type per brand. It carries its own ReceiptTypeId
 * and BrandId beside the template's.
 */
namespace Aura.Invoicing.Shared.Db
{
    public partial class ReceiptTemplateDeviceTypeMap
    {
        public int Id { get; set; }
        public int ReceiptTemplateId { get; set; }
        public int DeviceTypeId { get; set; }
        public int BrandId { get; set; }
        public int ReceiptTypeId { get; set; }

        public virtual ReceiptTemplate ReceiptTemplate { get; set; } = null!;
        public virtual ReceiptType ReceiptType { get; set; } = null!;
    }
}
