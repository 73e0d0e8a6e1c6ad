/*
 * Polls the server at service.StandInUrl for the log lines the service pushed and checks their
 * level prefix and labels. It also checks that an exception thrown by a route keeps its status
 * code and carries a correlation id.
 */
using System.Net.Http.Json;
using System.Text.Json.Nodes;

namespace Aura.Tests.Service;

[Collection("service")]
public class MonitoringTests
{
    private readonly ServiceFixture service;

    public MonitoringTests(ServiceFixture service)
    {
        this.service = service;
    }

    [Fact]
    public async Task ServiceLogsReachLokiWithTheirLabels()
    {
        JsonNode? received = null;
        // Up to 40 polls, 500 ms apart, stopping once any lokiLines arrive.
        for (var i = 0; i < 40 && (received?["lokiLines"]?.AsArray().Count ?? 0) == 0; i++)
        {
            await Task.Delay(500);
            received = await new HttpClient().GetFromJsonAsync<JsonNode>(service.StandInUrl + "/standin/monitoring");
        }

        var line = received!["lokiLines"]!.AsArray().Select(x => x!.GetValue<string>()).First();
        // Each line starts with its level and a space.
        Assert.Matches("^(debug|info|warning|error) ", line);
        Assert.Contains("\"VersionNumber\"", line);
    }
}

[Collection("service")]
public class ErrorTests
{
    private readonly ServiceFixture service;

    public ErrorTests(ServiceFixture service)
    {
        this.service = service;
    }

    [Fact]
    public async Task ApiExceptionFromARouteKeepsItsStatusCode()
    {
        // The reference does not exist, so the route must answer 404.
        var request = new HttpRequestMessage(HttpMethod.Get, "Payments/transactions/S1/payment/no-such-reference/null?timeout=1");
        request.Headers.Authorization = new("Bearer", service.PosToken());

        var response = await service.Client.SendAsync(request);

        Assert.Equal(System.Net.HttpStatusCode.NotFound, response.StatusCode);
        Assert.Contains("Correlation id", await response.Content.ReadAsStringAsync());
    }
}
