/*
 * Base for managers that call a remote web API. The constructor looks up the API address in
 * configuration and creates the WebApiClient that all of the manager's calls share. The
 * AddParameter overloads and ArgsToParameters build the query-string dictionaries those calls
 * send.
 */
using System.Net;
using AuraCloudInterface.Args.Base;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace Aura.Common.WebService;

public abstract class BaseManager
{
    protected readonly ILogger<BaseManager> _logger;
    protected readonly WebApiClient _webApiClient;

    protected BaseManager(string configSection, IConfiguration config, IHttpContextAccessor context,
        ILogger<BaseManager> logger)
    {
        _logger = logger;
        if (string.IsNullOrEmpty(configSection))
            throw new ApiException(HttpStatusCode.InternalServerError, "configSection cannot be null or empty.");
        // GetSection(...).Value reads a plain string setting. A section that has only child keys
        // has a null Value and also triggers the exception below.
        var endpoint = config.GetSection(configSection).Value;
        if(string.IsNullOrEmpty(endpoint))
            throw new ApiException(HttpStatusCode.InternalServerError, "Unable to find a config section with the name ["+configSection+"]");
        _webApiClient = new WebApiClient(endpoint, logger, context);
    }

    protected void AddParameter(Dictionary<string, string> parameters, string name, string value)
    {
        if (string.IsNullOrEmpty(value))
            return;
        // The indexer overwrites, so a later value for the same name replaces the earlier one.
        parameters[name] = value;
    }
    protected void AddParameter(Dictionary<string, string> parameters, string name, int? value)
    {
        if (value == null)
            return;
        parameters[name] = value.ToString();
    }
    protected void AddParameter(Dictionary<string, string> parameters, string name, bool? value)
    {
        if (value == null)
            return;
        // bool.ToString gives "True" or "False"; lowercasing sends "true" or "false".
        parameters[name] = value.ToString()?.ToLowerInvariant();
    }


    protected Dictionary<string,string> ArgsToParameters(BaseListArgs args)
    {
        return ArgsToParameters(args.Page, args.PageSize, args.Search, args.Sort);
    }
    /// <summary>
    /// Unlike AddParameter, this uses Add, which throws ArgumentException if the dictionary already
    /// holds one of these keys. A page or pageSize of 0 is still sent, because only null is
    /// skipped.
    /// </summary>
    protected void ArgsToParameters(Dictionary<string, string> parameters, int? page, int? pageSize, string search, string sort)
    {
        if (page.HasValue)
        {
            parameters.Add("page", page.Value.ToString());
        }
        if (pageSize.HasValue)
        {
            parameters.Add("pageSize", pageSize.Value.ToString());
        }
        if (!string.IsNullOrEmpty(search))
        {
            parameters.Add("search", search);
        }
        if (!string.IsNullOrEmpty(sort))
        {
            parameters.Add("sort", sort);
        }
    }
    protected Dictionary<string,string> ArgsToParameters(int? page, int? pageSize, string search, string sort)
    {
        Dictionary<string, string> parameters = new();
        ArgsToParameters(parameters, page, pageSize, search, sort);
        return parameters;
    }
}
