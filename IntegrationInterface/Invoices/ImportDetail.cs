/*
 * Flat invoice line record that repeats the invoice totals next to one item's price, quantity and
 * line totals, plus a derived status key.
 */
using System.Text.Json.Serialization;

namespace IntegrationInterface.Invoices;

public record ImportDetail(string InvoiceId, long StartTimestamp, long UpdateTimestamp, string InvoiceStatus, string EatInStatus,
    string ExternalId, decimal OrderTotalIncludingTaxes, decimal OrderTotalTaxes,
    decimal TotalDiscounts, int? MenuItemId, string PluCode, string ItemName, decimal UnitPriceIncludingTaxes, decimal Quantity,
    decimal LineTotalPriceExcludingTaxes, decimal LineTotalPriceIncludingTaxes)
{
    /// <summary>
    /// Computed and left out of JSON; for example, " Paid" and "EatIn " give "paid-eatin".
    /// </summary>
    [JsonIgnore]
    public string Key => InvoiceStatus.ToLowerInvariant().Trim() + "-" + EatInStatus.ToLowerInvariant().Trim();
}
