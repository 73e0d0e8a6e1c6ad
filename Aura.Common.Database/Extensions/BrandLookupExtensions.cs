/*
 * Builds sorted, de-duplicated lists of store ids from brand lookups, optionally limited to given
 * brand ids, and filters brand lookups by the store ids they hold.
 */
using AuraCloudInterface.Stores;

namespace Aura.Common.Database.Extensions;

public static class BrandLookupExtensions
{
    /// <summary>
    /// A null brandIds means every brand counts; lookups whose Stores is null are dropped before
    /// flattening.
    /// </summary>
    private static IEnumerable<string> ListStoreIds(this IEnumerable<BrandLookup> brandLookups, IEnumerable<int>? brandIds)
    {
        if (brandLookups == null)
            return new List<string>();
        
        var query = brandLookups.Where(x => x.Stores is not null).AsQueryable();
        if (brandIds is not null)
            query = query.Where(x => brandIds.Contains(x.Id));
        
        // Duplicate ids shared by several brands appear once, and the result is sorted ascending.
        return query.SelectMany(x => x.Stores!).Select(x => x.Id).Distinct().OrderBy(x => x).ToList();
    }
    
    public static IEnumerable<string> GetAllStoreIds(this IEnumerable<BrandLookup> brandLookups) => ListStoreIds(brandLookups, null);

    public static IEnumerable<string> GetStoreIdsForBrandIds(this IEnumerable<BrandLookup> brandLookups, IEnumerable<int> brandIds) =>
        ListStoreIds(brandLookups, brandIds);

    /// <summary>
    /// Keeps a brand when at least one of its store ids appears in storeIds.
    /// </summary>
    public static IEnumerable<BrandLookup> FilterByStoreIds(this IEnumerable<BrandLookup> brandLookups, IEnumerable<string> storeIds)=>
        brandLookups.AsQueryable().Where(x => x.Stores != null && x.Stores.Select(store => store.Id).Intersect(storeIds).Any()).ToList();
    
}
