/*
 * One discount attached to an Invoice, whose Amount IsPercent marks as a percentage or a fixed
 * value, with an optional reference and DiscountId.
 */
namespace Aura.Invoicing.Shared.Db;

public class InvoiceDiscount
{
    public long Id { get; set; }

    public string? DiscountReference { get; set; }

    public decimal Amount { get; set; }

    public bool IsPercent { get; set; }

    public bool IsOverride { get; set; }

    public long InvoiceId { get; set; }

    public int? DiscountId { get; set; }

    public virtual Invoice Invoice { get; set; } = null!;
}
