/*
 * Helpers for enums: they turn values into int ids, read text from a member's DescriptionAttribute
 * or CategoryAttribute, test a value against a list, and list or count the values of an enum type.
 */
using System.ComponentModel;

namespace Aura.Common.Extensions
{
    public static class EnumExtensions
    {
        /// <returns>A list of values corresponding to the enums underlying type</returns>
        public static ICollection<int> ToIdList<TEnum>(this IEnumerable<TEnum> values)
        {
            // Convert.ToInt32 throws OverflowException for a value outside the int range, which a
            // long-based enum can hold.
            return values.Select(x => Convert.ToInt32(x)).ToList();
        }

        public static string GetDescription<TEnum>(this TEnum element) where TEnum : Enum
        {
            if (element == null) return "";
            if (!element.GetType().IsEnum) throw new ArgumentException("Not an enum", nameof(element));

            // GetField only finds a single named member. An undefined number or a combined flags
            // value has no single name in its ToString, so it returns an empty string.
            var fieldInfo = element.GetType().GetField(element.ToString());
            if (fieldInfo == null) return "";

            var attributes = (DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
            // A member without the attribute falls back to its name. GetCategory differs here and
            // returns an empty string.
            if (attributes.Length == 0) return element.ToString();

            return attributes[0].Description;
        }

        public static string GetCategory<TEnum>(this TEnum element) where TEnum : Enum
        {
            if (element == null) return "";
            if (!element.GetType().IsEnum) throw new ArgumentException("Not an enum", nameof(element));

            var fieldInfo = element.GetType().GetField(element.ToString());
            if (fieldInfo == null) return "";

            var attributes = (CategoryAttribute[])fieldInfo.GetCustomAttributes(typeof(CategoryAttribute), false);
            if (attributes.Length == 0) return string.Empty;

            return attributes[0].Category;
        }

        public static bool In<TEnum>(this TEnum element, params TEnum[] items) where TEnum : Enum
        {
            // An empty list gives false.
            foreach (var item in items)
            {
                if (item.Equals(element)) return true;
            }
            return false;
        }

        /// <summary>
        /// Provides a list of all the enum values
        /// </summary>
        /// <typeparam name="T">Type of enum</typeparam>
        /// <returns>A list of all the enum values</returns>
        public static List<T> GetEnumValues<T>() where T : Enum
            => Enum.GetValues(typeof(T)).Cast<T>().ToList();

        public static int Count<T>()
             where T : Enum
        {
            return Enum.GetValues(typeof(T)).Length;
        }
    }
}
