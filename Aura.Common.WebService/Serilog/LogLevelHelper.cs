/*
 * Chooses the Serilog level for each request log entry, shaped as a request-logging GetLevel
 * callback. Failures log as Error, requests to listed endpoints drop to Verbose, and all others
 * log as Information.
 */
using Microsoft.AspNetCore.Http;
using Serilog.Events;

namespace Aura.Common.WebService.Serilog;

public class LogLevelHelper
{
    private IEnumerable<string>? endpoints;
    private IEnumerable<string>? displayNames;

    public LogLevelHelper(IEnumerable<string>? endpoints, IEnumerable<string>? displayNames)
    {
        this.endpoints = endpoints;
        this.displayNames = displayNames;
    }
    public LogEventLevel ExcludeSpecifiedEndpoints(HttpContext ctx, double _, Exception? ex)
    {
        // An exception or any 5xx status, such as 503, counts as a failure; 4xx responses do not.
        if (ex != null || ctx.Response.StatusCode > 499)
            return LogEventLevel.Error;
        return IsSpecifiedEndpoint(ctx) ? LogEventLevel.Verbose : LogEventLevel.Information;
    }
    private bool IsSpecifiedEndpoint(HttpContext ctx)
    {
        // When a path list is given, the display-name list is ignored. Paths must match exactly,
        // case included.
        if (endpoints != null)
            return endpoints.Any(x => string.Equals(ctx.Request.Path, x));
        var endpoint = ctx.GetEndpoint();
        return endpoint != null && displayNames != null && displayNames.Any(x => string.Equals(endpoint.DisplayName, x));
    }
}
