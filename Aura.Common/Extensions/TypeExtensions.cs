/*
 * Unwraps a nullable type, so int? gives int, and returns any other type unchanged.
 */
namespace Aura.Common.Extensions
{
    public static class TypeExtensions
    {
        public static Type GetUnderlyingType(this Type type)
        {
            return Nullable.GetUnderlyingType(type) ?? type;
        }
    }
}
