/*
 * Join entity pairing one receipt template field with one print style, so a field can carry
 * several styles.
 */
namespace Aura.Invoicing.Shared.Db
{
    public partial class ReceiptTemplateFieldPrintStyleMap
    {
        public int Id { get; set; }
        public int ReceiptTemplateFieldId { get; set; }
        public int ReceiptTemplatePrintStyleId { get; set; }

        public virtual ReceiptTemplateField ReceiptTemplateField { get; set; } = null!;
        public virtual ReceiptTemplatePrintStyle ReceiptTemplatePrintStyle { get; set; } = null!;
    }
}
