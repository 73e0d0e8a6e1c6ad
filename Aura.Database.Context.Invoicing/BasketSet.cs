/*
 * Entity that gathers one invoice's basket items and item groups under a UniqueId, with a
 * last-updated time and links to kitchen step rows.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class BasketSet
{

    public long Id { get; set; }
    public long InvoiceId { get; set; }
    public string UniqueId { get; set; } = null!;
    /// <summary>
    /// Non-nullable DateTime, so an unset value is DateTime.MinValue rather than null.
    /// </summary>
    public DateTime LastUpdatedAt { get; set; }
    public virtual ICollection<BasketItemGroup> BasketItemGroups { get; set; } = new List<BasketItemGroup>();
    public virtual ICollection<BasketItem> BasketItems { get; set; } = new List<BasketItem>();
    public virtual Invoice Invoice { get; set; } = null!;
    public virtual ICollection<KitchenStepBasketSet> KitchenStepBasketSets { get; set; } = new List<KitchenStepBasketSet>();
}
