/*
 * Holds one customer location: street parts, optional coordinates, notes, an address type and an
 * optional default delivery area id.
 */
namespace AuraCloudInterface.Customers;

public class Address
{
    /// <summary>
    /// These nullable strings use default!, which still yields null, so every text field here
    /// starts null until set.
    /// </summary>
    public string? Building { get; set; } = default!;
    public string? StreetNumber { get; set; } = default!;
    public string? Street { get; set; } = default!;
    public string? Suburb { get; set; } = default!;
    public string? City { get; set; } = default!;
    public string? Province { get; set; } = default!;
    public string? PostalCode { get; set; } = default!;
    public decimal? Latitude { get; set; }
    public decimal? Longitude { get; set; }
    public string? SalesChannelCustomerId { get; set; }
    public string? Note { get; set; }
    public CustomerAddressType AddressType { get; set; } = default!;
    public string? SalesChannelNote { get; set; }
    public int? DefaultDeliveryAreaId { get; set; }
}
