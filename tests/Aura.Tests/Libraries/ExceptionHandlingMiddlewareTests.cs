/*
 * Runs ExceptionHandlingMiddleware with a next delegate that throws the given exception, then
 * reads back the status code, body and content type the middleware wrote. Each test covers one
 * case: an ApiException with a message, an ApiException with object details, and an unhandled
 * exception.
 */
using System.Net;
using Aura.Common;
using Aura.Common.WebService.Middleware;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging.Abstractions;

namespace Aura.Tests.Libraries;

public class ExceptionHandlingMiddlewareTests
{
    private static async Task<(int status, string body, string? contentType)> RunAsync(Exception ex)
    {
        var context = new DefaultHttpContext();
        // The correlation id is read from this request header and appended to text answers.
        context.Request.Headers["x-correlation-id"] = "c-9";
        // A DefaultHttpContext response body writes to a null stream by default, so a MemoryStream
        // is needed to read back what the middleware wrote.
        context.Response.Body = new MemoryStream();
        var middleware = new ExceptionHandlingMiddleware(_ => throw ex, NullLogger<ExceptionHandlingMiddleware>.Instance);

        await middleware.InvokeAsync(context);

        // The stream is rewound before reading, because the middleware leaves the position at the
        // end of what it wrote.
        context.Response.Body.Position = 0;
        return (context.Response.StatusCode, await new StreamReader(context.Response.Body).ReadToEndAsync(), context.Response.ContentType);
    }

    [Fact]
    public async Task ApiExceptionAnswersItsStatusAndMessageWithCorrelationId()
    {
        var (status, body, _) = await RunAsync(new ApiException(HttpStatusCode.NotFound, "No such payment"));

        Assert.Equal(404, status);
        // The message is answered as written, followed by ". Correlation id" and the header's
        // value.
        Assert.Equal("No such payment. Correlation id c-9", body);
    }

    [Fact]
    public async Task ApiExceptionWithJsonDetailsPassesThemAsJson()
    {
        var (status, body, contentType) = await RunAsync(new ApiException(HttpStatusCode.BadRequest, new { Field = "Amount" }));

        Assert.Equal(400, status);
        // Object details are serialised as camelCase JSON with the application/json content type,
        // and no correlation suffix is added.
        Assert.Equal("{\"field\":\"Amount\"}", body);
        Assert.Equal("application/json", contentType);
    }

    [Fact]
    public async Task UnhandledErrorAnswers500AndHidesItsMessage()
    {
        var (status, body, _) = await RunAsync(new InvalidOperationException("secret detail"));

        Assert.Equal(500, status);
        // Any other exception becomes 500 with a generic message; its own text must not reach the
        // client.
        Assert.Equal("An error occurred. Correlation id c-9", body);
    }
}
