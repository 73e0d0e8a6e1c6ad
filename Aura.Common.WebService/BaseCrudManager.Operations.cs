/*
 * Forwards create, list, view, update and delete calls to a remote web API through the
 * WebApiClient that BaseManager builds from configuration. Each operation asks the subclass for an
 * endpoint path, builds query parameters from the args object and passes the caller's auth token
 * through unchanged. Query parameters come from the args properties marked [FromQuery], read by
 * reflection, and the Get*Parameters hooks can be overridden per operation. Delete works only when
 * GetDeleteEndpoint is overridden, because the default throws NotSupportedException.
 */
using System.Reflection;
using System.Security.Principal;
using AuraCloudInterface.Args.Base;
using AuraCloudInterface.Base;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace Aura.Common.WebService;

public abstract class BaseCrudManager<TEntitySummary, TCreateRequest, TCreateArgs, TCreateResponse, TListResponse,
    TListArgs, TUpdateRequest, TUpdateResponse, TUpdateArgs> : BaseManager
    where TCreateResponse : CreateResponse
    where TListResponse : ListResponse<TEntitySummary>, new()
    where TEntitySummary : EntitySummary, new()
    where TCreateRequest : Request
    where TListArgs : BaseListArgs
    where TUpdateRequest : Request
    where TUpdateResponse : UpdateResponse, new()
    where TCreateArgs : BaseSetArgs
    where TUpdateArgs : BaseSetArgs
{
    /// <summary>
    /// Endpoint hooks return the path handed to WebApiClient. Create and update also receive the
    /// request body, so a path can depend on its contents.
    /// </summary>
    protected abstract string GetCreateEndpoint(TCreateArgs args, TCreateRequest request);
    protected abstract string GetListEndpoint(TListArgs args);
    protected abstract string GetViewEndpoint(TListArgs args);
    protected abstract string GetUpdateEndpoint(TUpdateArgs args, TUpdateRequest request);
    // virtual so I can be overriden
    protected virtual string GetDeleteEndpoint(TUpdateArgs args) => throw new NotSupportedException();

    protected BaseCrudManager(string configSection, IConfiguration config, IHttpContextAccessor context,
        ILogger<BaseManager> logger) : base(configSection, config, context, logger)
    {
    }

    public virtual Task<TCreateResponse> CreateAsync(string authToken, TCreateArgs args, TCreateRequest request)
    {
        var parameters = GetCreateParameters(args);
        return _webApiClient.PostAsync<TCreateRequest, TCreateResponse>(GetCreateEndpoint(args, request), request,
            authToken, parameters);
    }

    public Task<TListResponse> ListAsync(string authToken, TListArgs args)
    {
        var parameters = GetListParameters(args);
        return _webApiClient.GetAsync<TListResponse>(GetListEndpoint(args), authToken, parameters);
    }

    public Task<TEntitySummary> ViewAsync(string authToken, TListArgs args)
    {
        var parameters = GetViewParameters(args);
        return _webApiClient.GetAsync<TEntitySummary>(GetViewEndpoint(args), authToken, parameters);
    }

    public virtual Task<TUpdateResponse> UpdateAsync(string authToken, TUpdateArgs args, TUpdateRequest request)
    {
        return _webApiClient.PutAsync<TUpdateRequest, TUpdateResponse>(GetUpdateEndpoint(args, request), request,
            authToken, GetUpdateParameters(args));
    }

    public Task DeleteAsync(string authToken, TUpdateArgs args)
    {
        // No query parameters are sent on delete, so the args reach the server only through the
        // path that GetDeleteEndpoint builds from them.
        return _webApiClient.DeleteAsync(GetDeleteEndpoint(args), authToken);
    }

    /// <summary>
    /// Find all properties of args that have the FromQuery attribute and add them to a dictionary.
    /// </summary>
    /// <param name="args"></param>
    /// <returns></returns>
    protected virtual Dictionary<string, string> GetParameters(object args)
    {
        Dictionary<string, string> parameters = new();
        // A null args object yields an empty dictionary rather than an error.
        if (args == null)
            return parameters;
        PropertyInfo[] properties = args.GetType().GetProperties();
        foreach (var property in properties)
        {
            // Only properties carrying [FromQuery] become parameters, keyed by the property name
            // as declared. Null values are left out here, and empty strings are left out by
            // AddParameter.
            if (property.GetCustomAttributes<FromQueryAttribute>(true).Any())
            {
                var value = property.GetValue(args);
                if (value != null)
                {
                    // Converting to string first selects the string overload of AddParameter, so a
                    // bool is sent as "True" rather than the lowercase form the bool? overload
                    // gives. An int property Page holding 2 becomes the pair "Page"="2".
                    AddParameter(parameters, property.Name, value.ToString());
                }
            }
        }

        return parameters;
    }

    protected virtual Dictionary<string, string>? GetCreateParameters(TCreateArgs args) => GetParameters(args);
    protected virtual Dictionary<string, string> GetListParameters(TListArgs args) => GetParameters(args);
    protected virtual Dictionary<string, string> GetViewParameters(TListArgs args) => GetParameters(args);

    protected virtual Dictionary<string, string> GetUpdateParameters(TUpdateArgs args) => GetParameters(args);
}
