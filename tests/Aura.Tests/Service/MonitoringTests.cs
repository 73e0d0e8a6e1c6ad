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
        for (var i = 0; i < 40 && (received?["lokiLines"]?.AsArray().Count ?? 0) == 0; i++)
        {
            await Task.Delay(500);
            received = await new HttpClient().GetFromJsonAsync<JsonNode>(service.StandInUrl + "/standin/monitoring");
        }

        var line = received!["lokiLines"]!.AsArray().Select(x => x!.GetValue<string>()).First();
        Assert.Matches("^(debug|info|warning|error) ", line);
        Assert.Contains("\"VersionNumber\"", line);
    }
}
