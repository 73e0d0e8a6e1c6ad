/*
 * Describes one sale as an immutable positional record with identifiers, timestamps stored as long
 * values, status and channel strings, decimal amounts and a Basket.
 */
namespace IntegrationInterface.ExternalDataQuery
{
    /// <summary>
    /// Nullable timestamps, amounts and customerId may hold null, so readers must check them; value
    /// equality also compares Basket.
    /// </summary>
    public record Sale(
        long Id,
        long CreatedTimestamp,
        bool EatIn,
        string InvoiceType,
        string OrderNumber,
        string StoreInvoiceNumber,
        string Status,
        string AccountType,
        long LastUpdatedTimestamp,
        long? VoidedTimestamp,
        string VoidReason,
        string Till,
        decimal? TotalExcludingTaxes,
        decimal? TotalIncludingTaxes,
        string SalesChannel,
        string SalesChannelReference,
        long? PaidTimestamp,
        decimal? AmountPaid,
        decimal? DeliveryCharge,
        decimal? LineDiscounts,
        decimal? OrderDiscount,
        decimal? Tip,
        int? customerId,
        Basket Basket
    );
}
