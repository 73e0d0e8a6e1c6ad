/*
 * Entity for one basket line on an invoice. It must belong to an Invoice, may sit in a
 * BasketItemGroup and a BasketSet, and owns its taxation rows and line items.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class BasketItem
{

    public long Id { get; set; }
    public long InvoiceId { get; set; }
    /// <summary>
    /// The group and set ids are both nullable, so an item can stand on the invoice outside any
    /// group or set.
    /// </summary>
    public long? BasketItemGroupId { get; set; }
    public string DeviceBasketId { get; set; } = null!;
    public decimal Quantity { get; set; }
    public bool EatIn { get; set; }
    public string? Note { get; set; }
    public long? BasketSetId { get; set; }
    public virtual BasketItemGroup? BasketItemGroup { get; set; }
    public virtual BasketSet? BasketSet { get; set; }
    public virtual Invoice Invoice { get; set; } = null!;
    /// <summary>
    /// Both collections start as empty lists, so children can be added to a new item without null
    /// checks.
    /// </summary>
    public virtual ICollection<BasketItemTaxation> BasketItemTaxations { get; set; } = new List<BasketItemTaxation>();
    public virtual ICollection<LineItem> LineItems { get; set; } = new List<LineItem>();
}
