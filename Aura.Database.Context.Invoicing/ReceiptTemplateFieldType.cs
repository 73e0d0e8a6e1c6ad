/*
 * Lookup entity naming a field type, with the template fields of that type.
 */
namespace Aura.Database.Context.Invoicing;

public class ReceiptTemplateFieldType
{
    
    public int Id { get; set; }

    public string Name { get; set; }

    
    public virtual ICollection<ReceiptTemplateField> ReceiptTemplateFields { get; set; } = new List<ReceiptTemplateField>();
    
}
