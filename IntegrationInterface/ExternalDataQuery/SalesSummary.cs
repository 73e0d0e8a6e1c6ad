/*
 * Immutable record for one group of sales: its From/To range, grouping attributes, sale count and
 * total value.
 */
namespace IntegrationInterface.ExternalDataQuery
{
    public record SalesSummary(
        long From,
        long To,
        string InvoiceType,
        string Status,
        string SalesChannel,
        bool EatIn,
        int NumberOfSales,
        decimal TotalValue
    );
}
