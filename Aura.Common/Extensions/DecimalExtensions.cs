/*
 * Scales a value to a new quantity, so 30 for 3 units becomes 20 for 2 units. A null value, or a
 * null or zero original quantity, gives 0.
 */
namespace Aura.Common.Extensions
{
    public static class DecimalExtensions
    {
        public static decimal ProRata(this decimal? value, decimal? originalQuantity, decimal newQuantity)
        {
            var original = originalQuantity ?? 0;
            if (value == null || original == 0) return 0;
            return (value.Value / original) * newQuantity;
        }
    }
}
