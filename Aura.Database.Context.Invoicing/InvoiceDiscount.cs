/*
 * One discount line on an invoice: an amount with IsPercent and IsOverride flags, a required
 * DiscountReference string and an optional DiscountId linking a Discount row.
 */
namespace Aura.Database.Context.Invoicing;

public class InvoiceDiscount
{
    public long Id { get; set; }

    public string DiscountReference { get; set; } = null!;

    public decimal Amount { get; set; }

    public bool IsPercent { get; set; }

    public bool IsOverride { get; set; }

    public long InvoiceId { get; set; }

    public int? DiscountId { get; set; }

    public virtual Discount? Discount { get; set; }

    public virtual Invoice Invoice { get; set; } = null!;
}
