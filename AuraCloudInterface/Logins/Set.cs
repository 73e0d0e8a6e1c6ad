/*
 * Login details with their permissions, and the request that sets a login's name, status, phone,
 * password and permission id lists.
 */
#pragma warning disable 1591
using System.Collections.Generic;
using AuraCloudInterface.Base;
using AuraCloudInterface.Constants;

namespace AuraCloudInterface.Logins;

public class LoginDetails
{
    public int LoginId { get; set; }
    public string EmailAddress { get; set; } = null!;
    public string Name { get; set; } = null!;
    public string Surname { get; set; } = null!;
    public bool Active { get; set; }

    public IEnumerable<PortalPermission> LoginPermissions { get; set; } = null!;
}

public class LoginSetRequest : Request
{
    public string LoginName { get; set; } = null!;
    public string Name { get; set; } = null!;
    public string Surname { get; set; } = null!;
    public bool Active { get; set; }
    public string? PhoneNumber { get; set; }
    /// <summary>
    /// The permission id lists are init-only: they can be assigned only when the request is
    /// created, though their contents can still change.
    /// </summary>
    public IList<int> BrandLoginPermissionIds { get; init; } = null!;
    public IList<int> StoreLoginPermissionIds { get; init; } = null!;
    public IList<int> StoreGroupLoginPermissionIds { get; init; } = null!;
    public IList<int> SupportLoginPermissionIds { get; init; } = null!;
    /// <summary>
    /// Nullable, so a request may omit a password.
    /// </summary>
    public string? Password { get; set; }
}

#pragma warning restore 1591
