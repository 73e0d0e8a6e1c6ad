// Stand-in for the Serilog.Enrichers.Span package (not served by any NuGet registry here).
// WithSpan adds the current Activity's span id, trace id, parent id and operation name
// as log event properties under the configured names.
using System.Diagnostics;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;

namespace Serilog.Enrichers.Span;

public class SpanLogEventPropertiesNames
{
    public string SpanId { get; set; } = "SpanId";
    public string TraceId { get; set; } = "TraceId";
    public string ParentId { get; set; } = "ParentId";
    public string OperationName { get; set; } = "OperationName";
}

public class SpanOptions
{
    public SpanLogEventPropertiesNames LogEventPropertiesNames { get; set; } = new();
}

public static class SpanLoggerConfigurationExtensions
{
    public static LoggerConfiguration WithSpan(this LoggerEnrichmentConfiguration enrich, SpanOptions options = null)
        => enrich.With(new SpanEnricher((options ?? new SpanOptions()).LogEventPropertiesNames ?? new SpanLogEventPropertiesNames()));
}

internal sealed class SpanEnricher : ILogEventEnricher
{
    private readonly SpanLogEventPropertiesNames _names;

    public SpanEnricher(SpanLogEventPropertiesNames names) => _names = names;

    public void Enrich(LogEvent logEvent, ILogEventPropertyFactory factory)
    {
        var activity = Activity.Current;
        if (activity == null)
            return;
        Add(logEvent, factory, _names.SpanId, activity.SpanId.ToHexString());
        Add(logEvent, factory, _names.TraceId, activity.TraceId.ToHexString());
        if (activity.ParentSpanId != default)
            Add(logEvent, factory, _names.ParentId, activity.ParentSpanId.ToHexString());
        Add(logEvent, factory, _names.OperationName, activity.OperationName);
    }

    private static void Add(LogEvent logEvent, ILogEventPropertyFactory factory, string name, string value)
    {
        if (!string.IsNullOrEmpty(name))
            logEvent.AddPropertyIfAbsent(factory.CreateProperty(name, value));
    }
}
