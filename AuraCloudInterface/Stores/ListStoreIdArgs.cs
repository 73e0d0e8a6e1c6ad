/*
 * Filters for listing stores, bound from the query string; each filter is nullable, so any filter
 * left out of the query stays null.
 */
using AuraCloudInterface.Constants;
using Microsoft.AspNetCore.Mvc;

namespace AuraCloudInterface.Stores;

public record ListStoreIdArgs
{
    [FromQuery]
    public int? BrandId { get; set; }
    
    [FromQuery]
    public PortalPermission? Permission { get; set; }
    
    [FromQuery]
    public bool? IsEnabled { get; set; }
    
    [FromQuery]
    public bool? IsOnlineOrdering { get; set; }
    
    [FromQuery]
    public bool? IsNextGen { get; set; }
    /// <summary>
    /// Written out because declaring the two-argument constructor would otherwise remove the
    /// implicit parameterless one.
    /// </summary>
    public ListStoreIdArgs() { }

    public ListStoreIdArgs(PortalPermission permission, int brandId)
    {
        Permission = permission;
        BrandId = brandId;
    }
}
