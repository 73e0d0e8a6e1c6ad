/*
 * Fixes the update response type to the plain UpdateResponse, so a manager whose update needs
 * nothing richer can declare eight type arguments instead of nine. All behaviour comes from the
 * nine-argument base, and the constraints repeat the base's so that every type accepted here is
 * also accepted there.
 */
using System.Security.Principal;
using AuraCloudInterface.Args.Base;
using AuraCloudInterface.Base;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace Aura.Common.WebService;

/// <summary>
/// Same as BaseCrudManager but with UpdateResponse as the update response type.
/// </summary>
/// <typeparam name="TEntitySummary"></typeparam>
/// <typeparam name="TCreateRequest"></typeparam>
/// <typeparam name="TCreateArgs"></typeparam>
/// <typeparam name="TCreateResponse"></typeparam>
/// <typeparam name="TListResponse"></typeparam>
/// <typeparam name="TListArgs"></typeparam>
/// <typeparam name="TUpdateRequest"></typeparam>
/// <typeparam name="TUpdateArgs"></typeparam>
public abstract class BaseCrudManager<TEntitySummary, TCreateRequest, TCreateArgs, TCreateResponse, TListResponse,
    TListArgs, TUpdateRequest, TUpdateArgs> :
    BaseCrudManager<TEntitySummary, TCreateRequest, TCreateArgs, TCreateResponse, TListResponse, TListArgs, TUpdateRequest,
        UpdateResponse, TUpdateArgs>
    where TCreateResponse : CreateResponse
    where TListResponse : ListResponse<TEntitySummary>, new()
    where TEntitySummary : EntitySummary, new()
    where TCreateRequest : Request
    where TListArgs : BaseListArgs
    where TUpdateRequest : Request
    where TCreateArgs : BaseSetArgs
    where TUpdateArgs : BaseSetArgs
{
    /// <summary>
    /// Passes straight through to BaseManager, which reads the API address from the named
    /// configuration section and throws an ApiException when it is absent.
    /// </summary>
    protected BaseCrudManager(string configSection, IConfiguration config, IHttpContextAccessor context,
        ILogger<BaseManager> logger) : base(configSection, config, context, logger)
    {
    }
}
