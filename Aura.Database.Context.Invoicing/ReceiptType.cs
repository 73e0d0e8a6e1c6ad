/*
 * Named receipt type that receipt templates and template-to-device-type maps both reference, so
 * each collection lists its referencing rows.
 */
namespace Aura.Database.Context.Invoicing;

public class ReceiptType
{
    
    public int Id { get; set; }

    public string Name { get; set; }

    
    public virtual ICollection<ReceiptTemplateDeviceTypeMap> ReceiptTemplateDeviceTypeMaps { get; set; } = new List<ReceiptTemplateDeviceTypeMap>();

    public virtual ICollection<ReceiptTemplate> ReceiptTemplates { get; set; } = new List<ReceiptTemplate>();
    
}
