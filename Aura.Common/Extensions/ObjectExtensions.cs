/*
 * Turns an object into base64 JSON text. It also offers guard methods that return the object when
 * a check passes and otherwise throw ArgumentNullException with the given message, whatever the
 * check was.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Text.Json;

namespace Aura.Common.Extensions
{
    public static class ObjectExtensions
    {
        public static string? ToJsonBase64String(this object? obj)
        {
            if (obj == null) return null;
            // The object is serialized as UTF-8 JSON, which is the form FromJsonBase64String reads
            // back.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonSerializer.Serialize(obj)));
        }

        /// <summary>
        /// [NotNull] lets the compiler treat obj as non-null once the call returns.
        /// </summary>
        public static T ThrowIfNull<T>([NotNull] this T? obj, string errorMessage)
            where T : class
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj), errorMessage);
            }
            return obj;
        }

        public static T ThrowIf<T>(this T obj, [DoesNotReturnIf(true)] bool condition, string errorMessage)
            where T : class
        {
            if (condition == false) return obj;
            throw new ArgumentNullException(nameof(obj), errorMessage);
        }

        public static T ThrowIf<T>(this T obj, Func<T, bool> condition, string errorMessage)
            where T : class
        {
            if (condition(obj) == false) return obj;
            throw new ArgumentNullException(nameof(obj), errorMessage);
        }

        public static T ThrowTest<T>(this T obj, Func<T, object?> selector, string errorMessage)
            where T : class
        {
            if (selector(obj) != null) return obj;
            // nameof(selector.Target) is the literal text "Target", so that is the parameter name
            // reported.
            throw new ArgumentNullException(nameof(selector.Target), errorMessage);
        }
    }
}
