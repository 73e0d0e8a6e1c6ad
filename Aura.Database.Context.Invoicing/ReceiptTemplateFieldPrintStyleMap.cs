/*
 * Join entity in which each row pairs one receipt template field with one print style by their
 * ids, exposing both sides as navigations.
 */
namespace Aura.Database.Context.Invoicing;

public class ReceiptTemplateFieldPrintStyleMap
{
    
    public int Id { get; set; }

    public int ReceiptTemplateFieldId { get; set; }

    public int ReceiptTemplatePrintStyleId { get; set; }

    
    public virtual ReceiptTemplateField ReceiptTemplateField { get; set; }

    public virtual ReceiptTemplatePrintStyle ReceiptTemplatePrintStyle { get; set; }
    
}
