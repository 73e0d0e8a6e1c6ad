/*
 * Provides string helpers for base64 JSON, lenient parsing of numbers, bools and ids, a small CSV
 * splitter, flattening of exception messages, and building delimited strings piece by piece.
 */
using System.Globalization;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace Aura.Common.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Provides a concatenated string or a non-empty string if collection is empty
        /// </summary>
        /// <param name="items">The collection to concatenate</param>
        /// <param name="emptyMessage">Non-empty string to return if the collection is empty</param>
        /// <returns>Concatenated string or a non-empty string if collection is empty</returns>
        public static string JoinWithEmptyMessage<T>(this ICollection<T> items, string emptyMessage = "None")
        {
            return items.Count <= 0 ? emptyMessage : string.Join(", ", items);
        }

        public static T? FromJsonBase64String<T>(this string base64EncodedData)
        {
            if (string.IsNullOrWhiteSpace(base64EncodedData)) return default;
            // Invalid base64 throws FormatException. The bytes are read as UTF-8, matching
            // ToJsonBase64String.
            var json = Convert.FromBase64String(base64EncodedData);
            return JsonSerializer.Deserialize<T>(Encoding.UTF8.GetString(json));
        }

        public static decimal? ParseNullableDecimal(this string? s)
        {
            if (string.IsNullOrWhiteSpace(s)) return null;
            if (s.ToLowerInvariant().Trim() == "null") return null;
            // Uses invariant culture, so the decimal separator is a dot. Any other text that is
            // not a number throws.
            return Convert.ToDecimal(s, CultureInfo.InvariantCulture);
        }

        public static string GetFullExceptionMessage(this Exception ex, string? prefix = null)
        {
            var sb = new StringBuilder();
            if (!string.IsNullOrEmpty(prefix)) sb.AppendLine(prefix);
            // Messages run from the outermost exception inward, one per line, after the optional
            // prefix. Only a final CR LF pair is then cut.
            sb.AppendLine(ex.Message);
            Exception? innerException = ex.InnerException;
            while (innerException != null)
            {
                sb.AppendLine(innerException.Message);
                innerException = innerException.InnerException;
            }
            var message = sb.ToString();
            if (message.EndsWith("\r\n")) message = message.Substring(0, message.Length - "\r\n".Length);
            return message;
        }

        public static int ParseStoreId(this string s)
        {
            // "42" gives 42 and "42-a" also gives 42. Text with no dash, or with a dash first,
            // gives -1. Non-numeric text before the dash, as in "x-1", makes int.Parse throw.
            if (int.TryParse(s, out var storeId))
            {
                return storeId;
            }
            else
            {
                var dashIndex = s.IndexOf('-');
                if (dashIndex > 0)
                {
                    return int.Parse(s.Substring(0, dashIndex), CultureInfo.InvariantCulture);
                }
            }
            return -1;
        }

        public static bool ParseBool(this string? s)
        {
            if (string.IsNullOrWhiteSpace(s)) return false;
            // "true" or "yes" in any case, or exactly "1", give true. Anything else gives false.
            return s.ToLower() == "true" || s == "1" || s.ToLower() == "yes";
        }

        public static bool TryParse(this string? commaIdString, out ICollection<int> items)
        {
            items = new List<int>();
            if (string.IsNullOrEmpty(commaIdString)) return false;
            foreach (var itemString in commaIdString.Split(','))
            {
                // Stops at the first bad piece and returns false, with the numbers parsed so far
                // still in items. So "1,x" gives false and [1], and an empty piece, as in "1,,2",
                // also fails.
                if (!int.TryParse(itemString, out var item)) return false;
                items.Add(item);
            }
            return true;
        }

        public static IList<string> FromCsv(this string csv, char split = ',')
        {
            var values = new List<string>();
            var start = 0;
            var end = csv.IndexOf(split);

            while (end > -1)
            {
                // A field counts as quoted only when it starts with a quote. Its content then runs
                // to the next quote, separators included, and the character after the closing
                // quote is skipped as the separator. For example, a,"b,c",d gives [a, b,c, d].
                if (start == csv.Length - 1 || csv[start] != '"')
                {
                    values.Add(csv.Substring(start, end - start));
                }
                else
                {
                    start++; // move past the first quote character
                    end = csv.IndexOf('"', start); // seek the second quote character
                    values.Add(csv.Substring(start, end - start));
                    end++;
                }
                start = end + 1;
                // A quoted field that ends the text, such as "a,b" on its own, moves start past
                // the end, so the values are returned with no empty field added.
                if (start > csv.Length) return values;
                end = csv.IndexOf(split, start);
            }

            // A last field in quotes loses them too, so a,"b" gives [a, b].
            var close = start < csv.Length - 1 && csv[start] == '"' ? csv.IndexOf('"', start + 1) : -1;
            values.Add(close > -1 ? csv.Substring(start + 1, close - start - 1) : csv.Substring(start));
            return values;
        }

        public static string AppendIfNotNull<TValue>(this string? result, TValue? value, char delimiter = ',', string? prefix = null)
        {
            if (value == null) return result!;
            return AppendIfNotNull(result, Convert.ToString(value), delimiter, prefix);
        }

        public static string AppendIfNotNull(this string? result, string? value, char delimiter = ',', string? prefix = null)
        {
            if (value == null) return result!;
            // The delimiter goes before the prefix, and only when there is already text. So "a"
            // with value "b", delimiter ';' and prefix "x=" gives "a;x=b", while a null value
            // returns result unchanged.
            if (!string.IsNullOrWhiteSpace(result)) result += delimiter;
            return result + prefix + value;
        }

        public static string AppendIfTrue<TValue>(this string? result, bool condition, TValue value, char delimiter = ',')
        {
            if (false == condition) return result!;
            // Unlike AppendIfNotNull, a result that is only whitespace still gets a delimiter
            // here.
            if (!string.IsNullOrEmpty(result)) result += delimiter;
            return $"{result}{value}";
        }

        public static string ReplaceAllExceptLast(this string result, string findText, string replaceText)
        {
            const string RegularExpression = "{0}(?=.*{0})";
            // findText goes into the pattern unescaped, so it is read as a regex. The lookahead
            // skips the last match, so replacing the commas in 1,2,3 with nothing gives 12,3.
            return Regex.Replace(result, string.Format(RegularExpression, findText), replaceText ?? "");
        }

        public static bool TryParseDateTime(this string value, out DateTime result)
        {
            // Parses with invariant culture, and AdjustToUniversal turns a value written with an
            // offset into UTC.
            return DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out result);
        }
    }
}
