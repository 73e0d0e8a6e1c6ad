/*
 * Reflection helpers for stakeholders: one expands a stakeholder into every integer from its value
 * up to the highest defined Stakeholder value, the other reads the list on an enum member's
 * StakeholderAttribute.
 */
using System.Reflection;
using AuraCloudInterface.Attributes;
using AuraCloudInterface.Constants;

namespace AuraCloudInterface.Extensions;

public static class StakeholderExtensions
{
    public static IList<Stakeholder> GetAllowedStakeholders(this Stakeholder forStakeholder)
    {
        var allowedStakeholders = new List<Stakeholder>();
        // Steps by integer, so a skipped value is still added; with values 0, 1 and 3, starting at
        // 1 gives 1, 2 and 3.
        for (
            var i = (int)forStakeholder;
            i <= Enum.GetValues(typeof(Stakeholder)).Cast<int>().Max();
            i++
        )
        {
            allowedStakeholders.Add((Stakeholder)i);
        }

        return allowedStakeholders;
    }

    public static ICollection<Stakeholder> GetStakeholders<TEnum>(this TEnum element)
        where TEnum : Enum
    {
        if (element == null)
        {
            return null;
        }

        if (!element.GetType().IsEnum)
        {
            throw new ArgumentException("Not an enum", nameof(element));
        }

        var fieldInfo = element.GetType().GetField(element.ToString());
        if (fieldInfo == null)
        {
            return null;
        }

        var attributes =
            (StakeholderAttribute[])fieldInfo.GetCustomAttributes(
                typeof(StakeholderAttribute),
                false
            );

        // Returns null, not an empty collection, for no attribute, just as for null input or an
        // unnamed value.
        if (attributes.Length == 0)
        {
            return null;
        }

        return attributes[0].Stakeholders;
    }
}
