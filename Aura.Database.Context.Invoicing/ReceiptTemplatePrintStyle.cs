/*
 * Named print style whose map rows list the template fields it applies to.
 */
namespace Aura.Database.Context.Invoicing;

public class ReceiptTemplatePrintStyle
{
    
    public int Id { get; set; }

    public string Name { get; set; }

    
    public virtual ICollection<ReceiptTemplateFieldPrintStyleMap> ReceiptTemplateFieldPrintStyleMaps { get; set; } = new List<ReceiptTemplateFieldPrintStyleMap>();
    
}
