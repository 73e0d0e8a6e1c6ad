/*
 * Summary of one login: identity, active status, stakeholder kind and four permission id lists
 * kept apart by scope.
 */
#pragma warning disable 1591
using System.Collections.Generic;
using AuraCloudInterface.Base;
using AuraCloudInterface.Constants;

namespace AuraCloudInterface.Logins;

public class LoginSummary : EntitySummary
{
    public string LoginName { get; set; } = null!;
    public string Name { get; set; } = null!;
    public string Surname { get; set; } = null!;
    public bool Active { get; set; }
    public string? PhoneNumber { get; set; }
    /// <summary>
    /// Defaults to StoreUser when nothing else is assigned.
    /// </summary>
    public Stakeholder Stakeholder { get; set; } = Stakeholder.StoreUser;
    /// <summary>
    /// Each of the four id lists starts null, so whoever builds the summary must fill them.
    /// </summary>
    public IList<int> BrandLoginPermissionIds { get; set; } = null!;
    public IList<int> StoreLoginPermissionIds { get; set; } = null!;
    public IList<int> StoreGroupLoginPermissionIds { get; set; } = null!;
    public IList<int> SupportLoginPermissionIds { get; set; } = null!;
}

#pragma warning restore 1591
