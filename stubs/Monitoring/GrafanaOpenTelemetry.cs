// Stand-in for the Grafana.OpenTelemetry package (not served by any NuGet registry here).
// Only what AddMonitoring calls: UseGrafana configures the real OpenTelemetry OTLP exporter
// for each enabled signal and sets the deployment environment resource attribute.
using OpenTelemetry;
using OpenTelemetry.Exporter;
using OpenTelemetry.Logs;
using OpenTelemetry.Metrics;
using OpenTelemetry.Resources;
using OpenTelemetry.Trace;

namespace Grafana.OpenTelemetry;

public class GrafanaOpenTelemetrySettings
{
    public string DeploymentEnvironment { get; set; }
    public OtlpExporter ExporterSettings { get; set; }
}

public class OtlpExporter
{
    public bool EnableLogs { get; set; } = true;
    public bool EnableMetrics { get; set; } = true;
    public bool EnableTraces { get; set; } = true;
    public OtlpExportProtocol Protocol { get; set; } = OtlpExportProtocol.HttpProtobuf;
    public Uri Endpoint { get; set; }
    public string Headers { get; set; }

    // Signal-specific exporters use the endpoint as given, so over HTTP the OTLP signal path is appended.
    internal void Apply(OtlpExporterOptions options, string signal)
    {
        options.Protocol = Protocol;
        if (!string.IsNullOrEmpty(Headers))
            options.Headers = Headers;
        if (Endpoint != null)
            options.Endpoint = Protocol == OtlpExportProtocol.HttpProtobuf ? new Uri(Endpoint.AbsoluteUri.TrimEnd('/') + "/v1/" + signal) : Endpoint;
    }
}

public static class GrafanaOpenTelemetryExtensions
{
    public static IOpenTelemetryBuilder UseGrafana(this IOpenTelemetryBuilder builder, Action<GrafanaOpenTelemetrySettings> configure)
    {
        var settings = new GrafanaOpenTelemetrySettings();
        configure?.Invoke(settings);
        var exporter = settings.ExporterSettings ?? new OtlpExporter();

        if (!string.IsNullOrEmpty(settings.DeploymentEnvironment))
            builder.ConfigureResource(r => r.AddAttributes([new("deployment.environment", settings.DeploymentEnvironment)]));

        // One options name per signal: exporters sharing a name would share (and overwrite) one endpoint.
        if (exporter.EnableTraces)
            builder.WithTracing(t => t.AddOtlpExporter("Grafana-traces", o => exporter.Apply(o, "traces")));
        if (exporter.EnableMetrics)
            builder.WithMetrics(m => m.AddOtlpExporter("Grafana-metrics", o => exporter.Apply(o, "metrics")));
        if (exporter.EnableLogs)
            builder.WithLogging(l => l.AddOtlpExporter("Grafana-logs", o => exporter.Apply(o, "logs")));
        return builder;
    }
}
