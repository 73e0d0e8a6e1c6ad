// Stand-in for the Pyroscope.OpenTelemetry package (not served by any NuGet registry here).
// The real processor links spans to Pyroscope CPU/memory profiles, which needs the native
// Pyroscope profiler; that cannot be had here, so this is a plain pass-through processor.
using System.Diagnostics;
using OpenTelemetry;

namespace Pyroscope.OpenTelemetry;

public class PyroscopeSpanProcessor : BaseProcessor<Activity>
{
}
