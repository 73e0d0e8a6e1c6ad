/*
 * One priced line within a basket item, with a required id, category and name, an order value, an
 * optional PLU code, and a price excluding taxes that may be absent.
 */
#nullable enable


namespace AuraCloudInterface.Invoices
{
    public class LineItem
    {
        public string Id { get; set; } = null!;

        public string? PluCode { get; set; }

        public int Order { get; set; }

        public decimal? PriceExcludingTaxes { get; set; }

        public decimal PriceIncludingTaxes { get; set; }

        public string Category { get; set; } = null!;

        public string Name { get; set; } =null!;
    }
}
