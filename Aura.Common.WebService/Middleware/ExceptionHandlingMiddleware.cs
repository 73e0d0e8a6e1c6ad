/*
 * Middleware that gives each request a correlation id and turns exceptions from the rest of the
 * pipeline into error responses. InvokeAsync takes the id from the x-correlation-id request
 * header, or creates a GUID, and arranges for it to be echoed in the response headers before
 * calling next. An ApiException sets its ErrorCode as the status and returns its message as JSON
 * or text. Any other exception becomes a 500 with a generic message. Each path increments its own
 * Prometheus counter.
 */
using Prometheus;

namespace Aura.Common.WebService.Middleware;

public class ExceptionHandlingMiddleware
{
    /// <summary>
    /// The same header name is read from the request and written to the response.
    /// </summary>
    private const string correlationIdHeaderKey = "x-correlation-id";

    private RequestDelegate next;
    private ILogger<ExceptionHandlingMiddleware> logger;

    public ExceptionHandlingMiddleware(RequestDelegate next, ILogger<ExceptionHandlingMiddleware> logger)
    {
        this.next = next;
        this.logger = logger;
    }

    private static readonly Counter UnhandledExceptionCount
        = Metrics.CreateCounter("api_unhandled_error_count", "Number of 500 responses");

    private static readonly Counter FailedRequestCount
        = Metrics.CreateCounter("api_failed_request_count", "Number of failed requests");

    /// <summary>
    /// Builds the message sent to the client. When hideExceptionMessage is set, or the message is
    /// empty, the text is "An error occurred.". The id is appended unless the message already
    /// contains it, so "Not found" with id abc becomes "Not found. Correlation id abc".
    /// </summary>
    private string GetErrorMessage(Exception ex, string correlationId, bool hideExceptionMessage = false)
    {
        string? exceptionMessage = hideExceptionMessage ? null : ex.Message;
        string errorMessage = !string.IsNullOrEmpty(exceptionMessage) ? exceptionMessage : "An error occurred.";

        // append correlation id if not already there
        if (!string.IsNullOrEmpty(correlationId) && !errorMessage.Contains(correlationId, StringComparison.InvariantCultureIgnoreCase))
        {
            if (!errorMessage.EndsWith('.'))
            {
                errorMessage += ".";
            }

            errorMessage += $" Correlation id {correlationId}"; //this needs to be output for all error responses, because the message might not exist in the logs
        }

        return errorMessage;
    }

    public async Task InvokeAsync(HttpContext context)
    {
        string? correlationId = null;
        try
        {
            if (context.Request.Headers.TryGetValue(correlationIdHeaderKey, out var correlationIds))
            {
                // If the header is present but has no value, correlationId can be null, and then
                // no id is appended to messages.
                correlationId = correlationIds.FirstOrDefault();
            }
            else
            {
                correlationId = Guid.NewGuid().ToString();
                // The generated id is added to the request headers so that later code can read it
                // the same way as an id sent by the client.
                context.Request.Headers.Append(correlationIdHeaderKey, correlationId);
            }

            // ensure correlation id is output to client
            context.Response.OnStarting(() =>
            {
                if (!context.Response.Headers.TryGetValue(correlationIdHeaderKey, out var _))
                {
                    context.Response.Headers.Append(correlationIdHeaderKey, correlationId);
                }

                return Task.CompletedTask;
            });

            await next(context);
        }
        catch (ApiException ex)
        {
            logger.LogDebug("Request path {path} returned {code}, correlation-id {CorrelationId}: {errorMessage}", context.Request.Path, ex.ErrorCode, correlationId, ex.Message ?? "");
            context.Response.StatusCode = (int)ex.ErrorCode;

            // A message that starts with '{' is treated as a JSON body and sent unchanged, without
            // the correlation id.
            if (ex.Message.StartsWith('{'))
            {
                context.Response.ContentType = "application/json";
                await context.Response.WriteAsync(ex.Message);
            }
            else
            {
                await context.Response.WriteAsync(GetErrorMessage(ex, correlationId));
            }
            FailedRequestCount.Inc();
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "Request path {path}, correlation-id {CorrelationId}: {errorMessage}", context.Request.Path, correlationId, ex.Message);
            context.Response.StatusCode = 500;
            // A content type that was set before the exception is kept; text/plain is used only
            // when none was set.
            context.Response.ContentType = context.Response.ContentType ?? "text/plain";
            // Passing true keeps ex.Message out of the response; the message appears only in the
            // log above.
            await context.Response.WriteAsync(GetErrorMessage(ex, correlationId, true));
            UnhandledExceptionCount.Inc();
        }
    }
}
