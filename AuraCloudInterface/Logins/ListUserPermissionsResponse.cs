/*
 * Holds a user's permission ids as brand entries, store entries and a flat list of support
 * permission ids.
 */
#pragma warning disable 1591
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using AuraCloudInterface.Base;
using IntegrationInterface.Menus.Aura;

namespace AuraCloudInterface.Logins;

public record ListUserPermissionsResponse
{
    public IList<EntityPermissionIds<int>> Brands { get; set; } = new List<EntityPermissionIds<int>>();

    public IList<EntityPermissionIds<string>> Stores { get; set; } = new List<EntityPermissionIds<string>>();

    /// <summary>
    /// Unlike the two lists above, this one starts null rather than empty.
    /// </summary>
    public IList<int> SupportPermissionIds { get; set; } = null!;
}

#pragma warning restore 1591
