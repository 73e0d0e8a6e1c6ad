namespace AuraCloudInterface.Attributes;

/// <summary>
/// The access code a permission had in the legacy POS; read by LegacyPermissionExtensions.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class LegacyPermissionCodeAttribute : Attribute
{
    public LegacyPermissionCodeAttribute(string accessCode)
    {
        AccessCode = accessCode;
    }

    public string AccessCode { get; }
}
