/*
 * Entity holding one tax amount for a basket item, keyed by a TaxRateId that has no navigation
 * property here.
 */
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class BasketItemTaxation
{

    public long Id { get; set; }
    public long BasketItemId { get; set; }
    public int TaxRateId { get; set; }
    public decimal Amount { get; set; }
    public virtual BasketItem BasketItem { get; set; } = null!;
}
