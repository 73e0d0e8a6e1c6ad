/*
 * Entity holding one tax amount of a line item under a numeric tax rate id.
 */
namespace Aura.Invoicing.Shared.Db
{
    public partial class LineItemTaxation
    {
        public long Id { get; set; }
        public long LineItemId { get; set; }
        public int TaxRateId { get; set; }
        public decimal Amount { get; set; }

        public virtual LineItem LineItem { get; set; } = null!;
    }
}
