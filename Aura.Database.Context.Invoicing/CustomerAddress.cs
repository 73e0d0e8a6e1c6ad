/*
 * Entity for one address of a customer. It has a required building, street, suburb, city and
 * province, optional coordinates and complex details, details taken from a sales channel, and a
 * required address type.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class CustomerAddress
{

    public long Id { get; set; }
    /// <summary>
    /// This is an int to match Customer's int key, while this entity's own key is a long.
    /// </summary>
    public int CustomerId { get; set; }
    public string Building { get; set; } = null!;
    public string? StreetNumber { get; set; }
    public string Street { get; set; } = null!;
    public string Suburb { get; set; } = null!;
    public string City { get; set; } = null!;
    public string Province { get; set; } = null!;
    public string? PostalCode { get; set; }
    /// <summary>
    /// Latitude and Longitude are independent nullable decimals, so one can be set without the
    /// other.
    /// </summary>
    public decimal? Latitude { get; set; }
    public decimal? Longitude { get; set; }
    /// <summary>
    /// SalesChannelId is required and has no navigation property here; the matching customer id,
    /// note and reference from the sales channel are optional strings.
    /// </summary>
    public int SalesChannelId { get; set; }
    public string? SalesChannelCustomerId { get; set; }
    public DateTime Timestamp { get; set; }
    public string? SalesChannelNote { get; set; }
    public string? ComplexName { get; set; }
    public string? ComplexNumber { get; set; }
    public string? SalesChannelReference { get; set; }
    public int CustomerAddressTypeId { get; set; }
    public string? Note { get; set; }
    /// <summary>
    /// Optional default delivery area id, with no navigation property in this class.
    /// </summary>
    public int? DefaultStoreDeliveryAreaId { get; set; }
    public virtual Customer Customer { get; set; } = null!;
    public virtual CustomerAddressType CustomerAddressType { get; set; } = null!;
    public virtual ICollection<Invoice> Invoices { get; set; } = new List<Invoice>();
}
