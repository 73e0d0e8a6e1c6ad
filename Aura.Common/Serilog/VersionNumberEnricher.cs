/*
 * Adds a VersionNumber property to each Serilog event that does not already have one. The value is
 * built once per enricher instance on the first event and then cached. It is the entry assembly's
 * informational version if the assembly has that attribute, otherwise the public BuildNumber field
 * of an exported type named Program, otherwise the text unspecified.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Serilog.Core;
using Serilog.Events;

namespace Aura.Common.Serilog;

public class VersionNumberEnricher : ILogEventEnricher
{
    private LogEventProperty? cache;
    public const string PropertyName = "VersionNumber";

    public void Enrich(LogEvent logEvent, ILogEventPropertyFactory propertyFactory)
    {
        logEvent.AddPropertyIfAbsent(GetLogEventProperty(propertyFactory));
    }

    private LogEventProperty GetLogEventProperty(ILogEventPropertyFactory propertyFactory)
    {
        // The ??= assignment is not synchronised, so concurrent first events may each build the
        // property; later calls reuse the cached one.
        cache ??= CreateProperty(propertyFactory);

        return cache;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private LogEventProperty CreateProperty(ILogEventPropertyFactory propertyFactory)
    {
        var informationalVersion = "unspecified";
        var entryAssembly = Assembly.GetEntryAssembly()!;
        var informationalVersionAttribute = entryAssembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>();

        if (informationalVersionAttribute is not null)
        {
            informationalVersion = informationalVersionAttribute.InformationalVersion;
        }
        else
        {
            var programType = entryAssembly.GetExportedTypes().FirstOrDefault(x => x.Name == "Program");
            if (programType is not null)
            {
                var buildNumberField = programType.GetField("BuildNumber");
                if (buildNumberField is not null)
                {
                    // GetValue ignores its object argument when the field is static.
                    informationalVersion = Convert.ToString(buildNumberField.GetValue(buildNumberField));
                }
            }
        }

        return propertyFactory.CreateProperty(PropertyName, informationalVersion);
    }
}
