/*
 * Carries list-query arguments for store groups, with an optional route-bound brand id.
 */
using Microsoft.AspNetCore.Mvc;
using AuraCloudInterface.Args.Base;

namespace AuraCloudInterface.Stores;

public record StoreGroupGetArgs : BaseListArgs
{
    [FromRoute]
    public int? BrandId { get; set; }
}
