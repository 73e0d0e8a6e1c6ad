/*
 * Builds an ASP.NET Core authorization attribute whose Roles string lists the given permissions by
 * their integer values.
 */
using AuraCloudInterface.Constants;
using Microsoft.AspNetCore.Authorization;

namespace Aura.Common.WebService.Authorization;

public class AuthorizedRolesAttribute : AuthorizeAttribute
{
    public AuthorizedRolesAttribute(params PortalPermission[] permissions)
    {
        Roles = null;
        foreach (var permission in permissions)
        {
            // For permissions valued 3 and 7 this yields "3,7"; with no permissions, Roles stays
            // null.
            if (Roles != null)
            {
                Roles += ",";
            }

            Roles += ((int) permission).ToString();
        }
    }
}
