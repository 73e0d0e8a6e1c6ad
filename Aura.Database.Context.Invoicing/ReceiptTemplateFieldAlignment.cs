/*
 * Lookup entity naming an alignment option, with the template fields that reference it.
 */
namespace Aura.Database.Context.Invoicing;

public class ReceiptTemplateFieldAlignment
{
    
    public int Id { get; set; }

    public string Name { get; set; }

    
    public virtual ICollection<ReceiptTemplateField> ReceiptTemplateFields { get; set; } = new List<ReceiptTemplateField>();
    
}
