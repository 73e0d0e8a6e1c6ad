// Stands in for Grafana Cloud's receivers that the service's monitoring sends to: the OTLP/HTTP
// endpoint (POST otlp/v1/{traces|metrics|logs}) and Loki's push API (POST loki/api/v1/push).
// GET standin/monitoring shows what arrived.
using System.Text.Json.Nodes;

namespace StandIn;

public static class Monitoring
{
    public static void Map(WebApplication app)
    {
        app.MapPost("otlp/v1/{signal}", async (string signal, HttpRequest request, State state) =>
        {
            var body = new MemoryStream();
            await request.Body.CopyToAsync(body);
            lock (state.Gate)
                state.OtlpBytes[signal] = state.OtlpBytes.GetValueOrDefault(signal) + body.Length;
            return Results.Ok();
        });

        app.MapPost("loki/api/v1/push", (JsonObject push, State state) =>
        {
            lock (state.Gate)
                foreach (var stream in push["streams"]?.AsArray() ?? [])
                    foreach (var value in stream!["values"]?.AsArray() ?? [])
                    {
                        state.LokiLines.Add($"{stream["stream"]?["level"]} {value![1]}");
                        if (state.LokiLines.Count > 500) state.LokiLines.RemoveAt(0);
                    }
            return Results.NoContent();
        });

        app.MapGet("standin/monitoring", (State state) =>
        {
            lock (state.Gate) return Results.Ok(new { otlpBytes = state.OtlpBytes, lokiLines = state.LokiLines.TakeLast(50) });
        });
    }
}
