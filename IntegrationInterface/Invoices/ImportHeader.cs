/*
 * Invoice summary record for a status pair over a timestamp range, with counts and total amount.
 */
using System.Text.Json.Serialization;

namespace IntegrationInterface.Invoices;

public record ImportHeader(long StartTimestamp, long EndTimestamp, string InvoiceStatus, string EatInStatus, int InvoiceQuantity, decimal TotalAmount, int LineCount)
{
    /// <summary>
    /// Same normalized status key as ImportDetail, and not serialized.
    /// </summary>
    [JsonIgnore]
    public string Key => InvoiceStatus.ToLowerInvariant().Trim() + "-" + EatInStatus.ToLowerInvariant().Trim();
}
