using Aura.Common.Serilog;
using global::Serilog;
using global::Serilog.Configuration;

namespace Aura.Common.Extensions
{
    public static class SerilogExtensions
    {
        /// <summary>
        /// Adds the WithVersionNumber property to the log context
        /// </summary>
        /// <param name="enrich"></param>
        /// <returns>Logger configuration</returns>
        public static LoggerConfiguration WithVersionNumber(this LoggerEnrichmentConfiguration enrich)
        {
            // Extension methods can be called on a null receiver, hence the explicit check.
            if (enrich == null) throw new ArgumentNullException(nameof(enrich));
            // With<T> creates the enricher through its parameterless constructor.
            return enrich.With<VersionNumberEnricher>();
        }
    }
}
