/*
 * Carries set arguments for a store group, with an optional parent group id and brand id bound
 * from the route.
 */
using Microsoft.AspNetCore.Mvc;
using AuraCloudInterface.Args.Base;

namespace AuraCloudInterface.Stores;

public record StoreGroupSetArgs : BaseSetArgs
{
    [FromRoute]
    public int? ParentStoreGroupId { get; set; }
    
    [FromRoute]
    public int? BrandId { get; set; }
}
