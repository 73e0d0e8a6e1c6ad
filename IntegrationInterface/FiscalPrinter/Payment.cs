/*
 * One payment: an amount with a numeric or text method.
 */
namespace IntegrationInterface.FiscalPrinter
{
    public class Payment
    {
        public int? PaymentMethod { get; set; }
        public decimal Amount { get; set; }
        public string Method { get; set; }
    }
}
