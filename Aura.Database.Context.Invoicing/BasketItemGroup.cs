/*
 * Entity that groups basket items under one invoice. It holds an optional description, discount
 * details and prices both with and without taxes, plus its own taxation rows.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;


namespace Aura.Database.Context.Invoicing;

public class BasketItemGroup
{

    public long Id { get; set; }
    public long InvoiceId { get; set; }
    public string DeviceBasketItemGroupId { get; set; } = null!;
    public string? Description { get; set; }
    public string? DiscountCode { get; set; }
    /// <summary>
    /// The prices and discount fields are nullable and stored independently; nothing in this class
    /// computes one from another.
    /// </summary>
    public decimal? PriceIncludingTaxes { get; set; }
    public decimal? PriceExcludingTaxes { get; set; }
    public int? DiscountId { get; set; }
    public decimal? DiscountAmount { get; set; }
    /// <summary>
    /// This is an optional BasketSet link for the group, separate from each item's own BasketSetId.
    /// </summary>
    public long? BasketSetId { get; set; }
    public virtual BasketSet? BasketSet { get; set; }
    public virtual Invoice Invoice { get; set; } = null!;
    public virtual ICollection<BasketItemGroupTaxation> BasketItemGroupTaxations { get; set; } = new List<BasketItemGroupTaxation>();
    public virtual ICollection<BasketItem> BasketItems { get; set; } = new List<BasketItem>();

}
