/*
 * Maps enum members to legacy access codes read by reflection from LegacyPermissionCodeAttribute,
 * and scans PosPermission for the member whose code equals a given string.
 */
using System.Reflection;
using AuraCloudInterface.Attributes;
using AuraCloudInterface.Constants;

namespace AuraCloudInterface.Extensions;

public static class LegacyPermissionExtensions
{
    public static string GetLegacyAccessCode<TEnum>(this TEnum element)
        where TEnum : Enum
    {
        if (element == null)
        {
            return "";
        }

        if (!element.GetType().IsEnum)
        {
            throw new ArgumentException("Not an enum", nameof(element));
        }

        // GetField by the member name returns null when the value is not one named member, such as
        // an undefined number or combined flags, so an empty code is returned.
        var fieldInfo = element.GetType().GetField(element.ToString());
        if (fieldInfo == null)
        {
            return "";
        }

        var attributes =
            (LegacyPermissionCodeAttribute[])fieldInfo.GetCustomAttributes(
                typeof(LegacyPermissionCodeAttribute),
                false
            );

        // Without the attribute the member name itself serves as the code, so untagged permissions
        // still match by name.
        if (attributes.Length == 0)
        {
            return element.ToString();
        }

        return attributes[0].AccessCode;
    }

    public static PosPermission? FindPermissionByLegacyCode(string permissionCode)
    {
        // The first value from Enum.GetValues whose code matches wins; null means nothing matched.
        foreach (PosPermission permissionValue in Enum.GetValues(typeof(PosPermission)))
        {
            var legacyPermissionCode = permissionValue.GetLegacyAccessCode();
            if (legacyPermissionCode == permissionCode)
            {
                return permissionValue;
            }
        }

        return null;
    }
}
