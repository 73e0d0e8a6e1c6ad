/*
 * Carries set arguments for a store group's permission groups, keyed by a route-bound store group
 * id.
 */
using Microsoft.AspNetCore.Mvc;
using AuraCloudInterface.Args.Base;

namespace AuraCloudInterface.Stores;

public record StoreGroupPermissionGroupSetArgs : BaseSetArgs
{
    [FromRoute]
    public int StoreGroupId { get; set; }
}
