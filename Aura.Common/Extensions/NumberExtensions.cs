/*
 * Adds or removes a percentage tax: 100 at rate 20 becomes 120, and 120 at rate 20 goes back to
 * 100.
 */
namespace Aura.Common.Extensions
{
    public static class NumberExtensions
    {
        public static decimal AddTax(this decimal value, decimal taxRateValue)
        {
            return value * (1 + (taxRateValue / 100));
        }

        public static decimal RemoveTax(this decimal value, decimal taxRateValue)
        {
            return value / (1 + (taxRateValue / 100));
        }
    }
}
