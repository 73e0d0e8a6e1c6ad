// Stand-in for the Serilog.Sinks.Grafana.Loki package (not served by any NuGet registry here).
// Batches events with Serilog's own batching and POSTs them as Loki push JSON to
// <endpoint>/loki/api/v1/push, one stream per label set (fixed labels plus listed properties).
using System.Net.Http.Headers;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting.Json;

namespace Serilog.Sinks.Grafana.Loki;

public class LokiLabel
{
    public string Key { get; set; }
    public string Value { get; set; }
}

public class LokiCredentials
{
    public string Login { get; set; }
    public string Password { get; set; }
}

public static class LokiLoggerConfigurationExtensions
{
    public static LoggerConfiguration GrafanaLoki(this LoggerSinkConfiguration writeTo, string uri,
        IEnumerable<LokiLabel> labels = null, IEnumerable<string> propertiesAsLabels = null,
        LokiCredentials credentials = null, int batchPostingLimit = 1000, int? queueLimit = null)
        => writeTo.Sink(new LokiBatchedSink(uri, labels, propertiesAsLabels, credentials), new BatchingOptions
        {
            BatchSizeLimit = batchPostingLimit,
            QueueLimit = queueLimit,
            BufferingTimeLimit = TimeSpan.FromSeconds(1)
        });
}

internal sealed class LokiBatchedSink : IBatchedLogEventSink, IDisposable
{
    private static readonly JsonFormatter LineFormatter = new(renderMessage: true);
    private static readonly JsonSerializerOptions PushJson = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
    private readonly HttpClient _http = new();
    private readonly Uri _pushUri;
    private readonly LokiLabel[] _labels;
    private readonly string[] _propertiesAsLabels;

    public LokiBatchedSink(string uri, IEnumerable<LokiLabel> labels, IEnumerable<string> propertiesAsLabels, LokiCredentials credentials)
    {
        _pushUri = new Uri(uri.TrimEnd('/') + "/loki/api/v1/push");
        _labels = labels?.Where(l => !string.IsNullOrEmpty(l.Key)).DistinctBy(l => l.Key).ToArray() ?? [];
        _propertiesAsLabels = propertiesAsLabels?.ToArray() ?? [];
        if (!string.IsNullOrEmpty(credentials?.Login))
            _http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic",
                Convert.ToBase64String(Encoding.UTF8.GetBytes(credentials.Login + ":" + credentials.Password)));
    }

    public async Task EmitBatchAsync(IReadOnlyCollection<LogEvent> batch)
    {
        var streams = batch.Select(e => (Event: e, Labels: LabelsOf(e)))
            .GroupBy(x => string.Join("\n", x.Labels.Select(l => l.Key + "=" + l.Value)))
            .Select(g => new
            {
                stream = g.First().Labels,
                values = g.Select(x => x.Event).OrderBy(e => e.Timestamp).Select(e => new[] { UnixNanos(e), Line(e) })
            });
        using var content = new StringContent(JsonSerializer.Serialize(new { streams }, PushJson), Encoding.UTF8, "application/json");
        using var response = await _http.PostAsync(_pushUri, content).ConfigureAwait(false);
        if (!response.IsSuccessStatusCode) // thrown so that Serilog's batching retries and reports to SelfLog
            throw new HttpRequestException($"Loki push to {_pushUri} failed: {(int)response.StatusCode} {await response.Content.ReadAsStringAsync().ConfigureAwait(false)}");
    }

    private static string UnixNanos(LogEvent e) => ((e.Timestamp.UtcTicks - DateTime.UnixEpoch.Ticks) * 100).ToString();

    private static string Line(LogEvent e)
    {
        var line = new StringWriter();
        LineFormatter.Format(e, line);
        return line.ToString().TrimEnd();
    }

    private Dictionary<string, string> LabelsOf(LogEvent e)
    {
        var labels = _labels.ToDictionary(l => l.Key, l => l.Value ?? "");
        foreach (var name in _propertiesAsLabels.Where(n => !labels.ContainsKey(n)))
        {
            if (name == "level")
                labels[name] = LevelName(e.Level);
            else if (e.Properties.TryGetValue(name, out var value))
                labels[name] = value is ScalarValue { Value: var v } ? v?.ToString() ?? "" : value.ToString();
        }
        return labels;
    }

    private static string LevelName(LogEventLevel level) => level switch
    {
        LogEventLevel.Verbose => "trace",
        LogEventLevel.Debug => "debug",
        LogEventLevel.Information => "info",
        LogEventLevel.Warning => "warning",
        LogEventLevel.Error => "error",
        _ => "critical"
    };

    public void Dispose() => _http.Dispose();
}
