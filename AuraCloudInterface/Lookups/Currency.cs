/*
 * Lookup entry for a currency: id, name, symbol and abbreviation.
 */
#pragma warning disable 1591

namespace AuraCloudInterface.Lookups;
public class Currency
{
    public int Id { get; set; }
    public string Name { get; set; } = null!;
    public string Symbol { get; set; } = null!;
    public string Abbreviation { get; set; } = null!;
}

#pragma warning restore 1591
