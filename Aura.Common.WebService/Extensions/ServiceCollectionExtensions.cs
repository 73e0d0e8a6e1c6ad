/*
 * Adds two service-collection extensions for the web services. AddAuthenticatedUser resolves the
 * current request's user from the HTTP context. AddMonitoring reads the Grafana and Loki
 * configuration sections. It then sets up OpenTelemetry tracing that exports to Grafana with
 * Pyroscope profiling attached. It also sets up Serilog to push log events to Loki, tagged with
 * the environment, the service name and the trace ids.
 */
using Aura.Common.Extensions;
using AuraCloudInterface;
using Destructurama;
using Grafana.OpenTelemetry;
using OpenTelemetry;
using OpenTelemetry.Trace;
using OpenTelemetry.Resources;
using Pyroscope.OpenTelemetry;
using Serilog;
using Serilog.Debugging;
using Serilog.Enrichers.Span;
using Serilog.Sinks.Grafana.Loki;
using System.IO;

namespace Aura.Common.WebService.Extensions;

public static class ServiceCollectionExtensions
{
    public static void AddAuthenticatedUser(this IServiceCollection services)
    {
        // Registered as transient, so each resolution reads whatever HttpContext is current.
        // Outside a request it yields null. IHttpContextAccessor must be registered, or the
        // null-forgiving dereference throws.
        services.AddTransient<AuthenticatedUser?>(provider =>
        {
            var ctx = provider.GetService<IHttpContextAccessor>()!.HttpContext;
            if (ctx == null)
            {
                return null;
            }

            return ctx.GetAuthenticatedUser();
        });
    }
    
    public static IServiceCollection AddMonitoring(this IServiceCollection services, IConfiguration configuration, Action<LoggerConfiguration>? additionalConfig = null)
    {
        // The ! only silences nullability warnings. A missing Grafana:Endpoint makes the Uri
        // constructor throw.
        var grafanaEndpoint = configuration.GetSection("Grafana")["Endpoint"]!;
        var grafanaToken = configuration.GetSection("Grafana")["Token"]!;
        var grafanaEnvironment = configuration.GetSection("Grafana")["Environment"]!;

        var lokiEndpoint = configuration.GetSection("Loki")["Endpoint"]!;
        var lokiUsername = configuration.GetSection("Loki")["Username"]!;
        var lokiPassword = configuration.GetSection("Loki")["Password"]!;

        services.AddOpenTelemetry().UseGrafana(options =>
        {
            options.DeploymentEnvironment = grafanaEnvironment;
            options.ExporterSettings = new OtlpExporter
            {
                EnableLogs = true,
                EnableMetrics = true,
                EnableTraces = true,
                Protocol = OpenTelemetry.Exporter.OtlpExportProtocol.HttpProtobuf,
                Endpoint = new Uri(grafanaEndpoint),
                Headers = $"Authorization=Basic {grafanaToken}"
            };
        })
        .WithTracing(b =>
        {
            b.AddAspNetCoreInstrumentation() //automagic tracing
                .AddOtlpExporter()
                .AddProcessor(new PyroscopeSpanProcessor()); //CPU and memory profiles
        });

        // Serilog then reports its own internal errors, such as failed Loki pushes, to standard
        // error.
        SelfLog.Enable(Console.Error);
        services.AddSerilog(logger =>
        {
            // Debug is the floor. Microsoft and System sources log only Warning and above, and
            // Quartz logs Information and above. The service_name label is the entry assembly's
            // file name without its extension, so Aura.Api.dll becomes Aura.Api.
            logger.MinimumLevel.Debug()
                .MinimumLevel.Override("Microsoft", global::Serilog.Events.LogEventLevel.Warning)
                .MinimumLevel.Override("System", global::Serilog.Events.LogEventLevel.Warning)
                .MinimumLevel.Override("Quartz", global::Serilog.Events.LogEventLevel.Information)
                .Destructure.UsingAttributes()
                .Enrich.FromLogContext()
                .Enrich.WithVersionNumber()
                .Enrich.WithCorrelationIdHeader("x-correlation-id")
                .Enrich.WithSpan(new global::Serilog.Enrichers.Span.SpanOptions { LogEventPropertiesNames = new global::Serilog.Enrichers.Span.SpanLogEventPropertiesNames { SpanId = "span_id", TraceId = "trace_id", ParentId = "parent_id", OperationName = "operation_name" }}) //serilog trace propagation
                .WriteTo.GrafanaLoki(lokiEndpoint, new List<LokiLabel>
                {
                    new() { Key = "deployment_environment", Value = grafanaEnvironment },
                    new() { Key = "service_name", Value = Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetEntryAssembly()!.Location) }
                }, new[] { "deployment_environment", "service_name", "level" }, new LokiCredentials
                {
                    Login = lokiUsername,
                    Password = lokiPassword
                }, batchPostingLimit: 999, queueLimit: 1000000);

            // Runs after every default above, so callers can add sinks or override the levels set
            // here.
            additionalConfig?.Invoke(logger);
        });
        return services;
    }
}
