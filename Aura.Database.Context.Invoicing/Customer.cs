/*
 * Entity for a store's customer, keyed by an int Id. It has a required phone number, optional
 * name, contact, reference and tax pin fields, and holds the customer's addresses and invoices.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class Customer
{

    public int Id { get; set; }
    public string StoreId { get; set; } = null!;
    public string PhoneNumber { get; set; } = null!;
    public string? Name { get; set; }
    public string? EmailAddress { get; set; }
    /// <summary>
    /// Note and PrivateNote are separate nullable fields that are stored side by side.
    /// </summary>
    public string? Note { get; set; }
    public string? Reference { get; set; }
    public string? PrivateNote { get; set; }
    public string? CustomerTaxPin { get; set; }
    public virtual ICollection<CustomerAddress> CustomerAddresses { get; set; } = new List<CustomerAddress>();
    public virtual ICollection<Invoice> Invoices { get; set; } = new List<Invoice>();
}
