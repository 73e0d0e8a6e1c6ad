/*
 * Runs the common steps before any dashboard query. It checks the brand id and asks the injected
 * delegate for the store ids the user may see under the given permission. It narrows them to one
 * store if one is requested and fills in a default time window. Then it hands the args and the
 * store list to the subclass's GetDataAsync, and failures along the way are raised as ApiException
 * with status 400.
 */
using System.Net;
using Aura.Common.Database;
using Aura.Common.Extensions;
using AuraCloudInterface;
using AuraCloudInterface.Constants;
using AuraCloudInterface.Dashboards;
using AuraCloudInterface.Stores;
using Microsoft.Extensions.Logging;

namespace Aura.Common.WebService.Services.Base;

public abstract class BaseDashboardsService<TReadOnlyDbContext, TDashboardArgs, TDashboardSummary>
    where TReadOnlyDbContext : IReadOnlyDbContext
    where TDashboardArgs : DashboardArgs
{
    protected AuthenticatedUser AuthenticatedUser { get; }
    protected ILogger<BaseDashboardsService<TReadOnlyDbContext, TDashboardArgs, TDashboardSummary>> Logger { get; }
    protected TReadOnlyDbContext ReadOnlyDbContext { get; }
    protected Func<ListStoreIdArgs, Task<IEnumerable<string>>> GetStoreIdsAsync { get; }

    protected BaseDashboardsService(AuthenticatedUser authenticatedUser,
        ILogger<BaseDashboardsService<TReadOnlyDbContext, TDashboardArgs, TDashboardSummary>> logger,
        TReadOnlyDbContext readOnlyDbContext, Func<ListStoreIdArgs, Task<IEnumerable<string>>> getStoreIdsAsync)
    {
        AuthenticatedUser = authenticatedUser;
        Logger = logger;
        ReadOnlyDbContext = readOnlyDbContext;
        GetStoreIdsAsync = getStoreIdsAsync;
    }

    #region abstract

    protected abstract Task<TDashboardSummary> GetDataAsync(TDashboardArgs args, ICollection<string> allowedStoreIds,
        PortalPermission permission);

    #endregion

    #region virtual

    /// <summary>
    /// Override this to add more filters to the store lookup; the default sends only the brand id
    /// and the permission.
    /// </summary>
    protected virtual Task<ListStoreIdArgs> GetListStoreIdArgs(TDashboardArgs args, PortalPermission permission)
        => Task.FromResult(new ListStoreIdArgs { BrandId = args.BrandId, Permission = permission });

    #endregion

    public async Task<TDashboardSummary> GetDashboardDataAsync(TDashboardArgs args, PortalPermission permission)
    {
        ApiException.ThrowIfTrue(args.BrandId <= 0, $"Invalid brand id {args.BrandId}", HttpStatusCode.BadRequest);
        ListStoreIdArgs listStoreIdArgs = await GetListStoreIdArgs(args, permission);
        // A null or empty result from the delegate stops the request with a 400, so GetDataAsync
        // always receives at least one store id.
        ICollection<string>? allowedStoreIds = (await GetStoreIdsAsync(listStoreIdArgs))?.ToList();
        ApiException.ThrowIfTrue(allowedStoreIds == null || !allowedStoreIds.Any(),
            $"No {GetType().Name} store ids with online ordering enabled were returned for brand id {args.BrandId} using permission {permission.GetDescription()}.",
            HttpStatusCode.BadRequest);

        if (!string.IsNullOrWhiteSpace(args.StoreId))
        {
            ApiException.ThrowIfTrue(!allowedStoreIds.Any(x => x == args.StoreId),
                $"The current account does not have access to store id {args.StoreId}. Check permissions and ensure the store is enabled for online ordering.",
                HttpStatusCode.BadRequest);
            // A requested store must be in the allowed list; it then becomes the only id passed
            // on.
            allowedStoreIds = [args.StoreId];
        }

        // args is changed in place, so the caller sees these defaults. An unset From means the
        // last 24 hours.
        if (args.From == DateTimeOffset.MinValue)
            args.From = DateTimeOffset.UtcNow.AddHours(-24);
        // To falls back to now, expressed at From's offset, when it is missing, unset or earlier
        // than From. For example, with From at +02:00 and To earlier than From, To becomes the
        // current instant written at +02:00.
        if (args.To == null || args.To == DateTimeOffset.MinValue || args.To < args.From)
            args.To = DateTimeOffset.UtcNow.ToOffset(args.From.Offset);
        
        return await GetDataAsync(args, allowedStoreIds, permission);
    }
}
