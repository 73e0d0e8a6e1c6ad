/*
 * Turns the public properties of an object that carry [FromQuery] into a dictionary of names and
 * strings. Null values and blank strings are skipped. A Name on the FromQuery attribute replaces
 * the property name, and dates get fixed formats. The method returns null instead of an empty
 * dictionary when nothing is set.
 */
using System.Reflection;
using Microsoft.AspNetCore.Mvc;

namespace Aura.Common.WebService.Extensions;

public static class QueryExtensions
{
    public static Dictionary<string, string>? GetQueryParameters(this object value)
    {
        if (value == null)
        {
            return null;
        }
        var dict = new Dictionary<string, string>();

        foreach (var prop in value.GetType().GetProperties().Where(x => x.GetCustomAttributes<FromQueryAttribute>(true).Any()))
        {
            var propValue = prop.GetValue(value);
            if (propValue != null)
            {
                var queryValue = propValue.ToString();
                if (!string.IsNullOrWhiteSpace(queryValue))
                {
                    var fromQueryAttribute = prop.GetCustomAttribute<FromQueryAttribute>();
                    // A FromQuery attribute with Name set, for example Name = "q", gives the key
                    // "q" in place of the property's own name.
                    var propName = !string.IsNullOrWhiteSpace(fromQueryAttribute?.Name) ? fromQueryAttribute.Name : prop.Name;

                    if (prop.PropertyType == typeof(DateTime) || prop.PropertyType == typeof(DateTime?))
                    {
                        // DateTime values are written as year-month-day and 24-hour time to the
                        // second, with no time zone.
                        queryValue = $"{propValue:yyyy-MM-dd HH:mm:ss}";
                    }
                    else if (prop.PropertyType == typeof(DateTimeOffset) || prop.PropertyType == typeof(DateTimeOffset?))
                    {
                        // The round-trip "O" format keeps the offset and fractional seconds, so
                        // the value parses back exactly.
                        queryValue = ((DateTimeOffset)propValue).ToString("O");
                    }
                    // Add throws if two properties map to the same name, for example two
                    // attributes with the same Name.
                    dict.Add(propName, queryValue);
                }
            }
        }

        return dict.Count > 0 ? dict : null;
    }
}
