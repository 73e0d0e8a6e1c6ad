/*
 * Exercises WebApiClient against a one-shot HttpListener on loopback. ServeOnceAsync lets a test
 * make one call, then hands back the raw request, its body and the client's result together. The
 * tests cover three behaviours: JSON posting with bearer and correlation headers, failure answers
 * with and without throwOnFailure, and GET query encoding with basic credentials.
 */
using System.Net;
using System.Text;
using Aura.Common;
using Microsoft.Extensions.Logging.Abstractions;

namespace Aura.Tests.Libraries;

public class WebApiClientTests
{
    private record Echo(string Name, int Count);

    /// <summary>
    /// Answers one request on 127.0.0.1 with the given status and body, and hands back what it got.
    /// </summary>
    private static async Task<(HttpListenerRequest request, string body, T result)> ServeOnceAsync<T>(HttpStatusCode status, string answer, Func<WebApiClient, Task<T>> call)
    {
        // A random port from 20000 to 39999 is picked for each call.
        var port = new Random().Next(20000, 40000);
        using var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        // The serving task starts before the client call and handles exactly one request. It reads
        // the request body before writing the answer, then closes the response.
        var serving = Task.Run(async () =>
        {
            var context = await listener.GetContextAsync();
            var body = await new StreamReader(context.Request.InputStream).ReadToEndAsync();
            context.Response.StatusCode = (int)status;
            var bytes = Encoding.UTF8.GetBytes(answer);
            await context.Response.OutputStream.WriteAsync(bytes);
            context.Response.Close();
            return (context.Request, body);
        });
        // The correlation id given to the client is expected back as the x-correlation-id header.
        var client = new WebApiClient($"http://127.0.0.1:{port}/", NullLogger.Instance, "corr-1");
        var result = await call(client);
        // Awaiting the serving task after the call surfaces any error raised inside the listener.
        // When the call itself throws, this line is not reached, and the using disposes the
        // listener.
        var (request, received) = await serving;
        return (request, received, result);
    }

    [Fact]
    public async Task PostSendsJsonWithBearerAndCorrelationIdAndReadsAnswer()
    {
        var (request, body, result) = await ServeOnceAsync(HttpStatusCode.OK, "{\"name\":\"b\",\"count\":2}",
            client => client.PostAsync<Echo, Echo>("things", new Echo("a", 1), "Bearer abc"));

        Assert.Equal("/things", request.Url!.AbsolutePath);
        Assert.Equal("Bearer abc", request.Headers["Authorization"]);
        Assert.Equal("corr-1", request.Headers["x-correlation-id"]);
        // The request body uses the record's property names as declared. The answer is written in
        // camelCase yet still read into Echo("b", 2), so the client reads names
        // case-insensitively.
        Assert.Equal("{\"Name\":\"a\",\"Count\":1}", body);
        Assert.Equal(new Echo("b", 2), result);
    }

    [Fact]
    public async Task FailedAnswerThrowsItsStatusAndBodyUnlessToldNotTo()
    {
        var ex = await Assert.ThrowsAsync<ApiException>(() => ServeOnceAsync(HttpStatusCode.Conflict, "taken",
            client => client.PostAsync<Echo, Echo>("things", new Echo("a", 1), null)));
        Assert.Equal(HttpStatusCode.Conflict, ex.ErrorCode);
        // ApiException carries the answer's status code and its raw body as the message.
        Assert.Equal("taken", ex.Message);

        var (_, _, text) = await ServeOnceAsync(HttpStatusCode.BadRequest, "declined",
            client => client.PostAsync<Echo, string>("things", new Echo("a", 1), null, throwOnFailure: false));
        Assert.Equal("declined", text);
    }

    [Fact]
    public async Task GetEncodesParametersAndUsesBasicCredentialsWithoutToken()
    {
        var (request, _, result) = await ServeOnceAsync(HttpStatusCode.OK, "{\"name\":\"x\",\"count\":3}",
            client => client.GetAsync<Echo>("find", null, new Dictionary<string, string> { ["q"] = "a b&c" }, "user", "pw"));

        // The space is encoded as + and the ampersand as %26, so the value stays one parameter.
        Assert.Equal("?q=a+b%26c", request.Url!.Query);
        // With a null token, the client sends Basic credentials: base64 of "user:pw".
        Assert.Equal("Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes("user:pw")), request.Headers["Authorization"]);
        Assert.Equal(3, result.Count);
    }
}
