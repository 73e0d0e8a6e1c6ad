/*
 * Entity holding one tax amount for a basket item group, keyed by a TaxRateId that has no
 * navigation property here.
 */
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class BasketItemGroupTaxation
{

    public long Id { get; set; }
    public long BasketItemGroupId { get; set; }
    public int TaxRateId { get; set; }
    public decimal Amount { get; set; }
    public virtual BasketItemGroup BasketItemGroup { get; set; } = null!;
}
