/*
 * Turns a FiscalPrinterIntegrationPartner value into a new integration object on every call. The
 * factory passes along its own logger (typed for the factory, not the integration), both database
 * contexts and the HTTP context accessor. Integrations therefore work through the same EF change
 * trackers as whoever asked for them.
 */
using Aura.Manager.InStore.SettingsDb;
using Aura.Service.InStore.FiscalPrinterDb;
using Aura.Service.InStore.FiscalPrinterIntegrations.Zambia_Chrilan;
using Aura.Service.InStore.FiscalPrinterIntegrations.Zambia_ZenriMex;
using IntegrationInterface.FiscalPrinter;

namespace Aura.Service.InStore.FiscalPrinterIntegrations;

/// <summary>
/// Builds the integration for the configured partner, handing it the same scoped database contexts
/// this factory was given.
/// </summary>
public class FiscalPrinterFactory
{
    private readonly ILogger<FiscalPrinterFactory> logger;
    private readonly SettingsContext settingsDb;
    private readonly FiscalPrinterContext fiscalPrinterDb;
    private readonly IHttpContextAccessor http;

    public FiscalPrinterFactory(ILogger<FiscalPrinterFactory> logger, SettingsContext settingsDb, FiscalPrinterContext fiscalPrinterDb, IHttpContextAccessor http)
    {
        this.logger = logger;
        this.settingsDb = settingsDb;
        this.fiscalPrinterDb = fiscalPrinterDb;
        this.http = http;
    }

    public BaseFiscalPrinterIntegration CreateFiscalPrinterIntegration(FiscalPrinterIntegrationPartner partner)
    {
        // A partner added to the enum needs an arm here; otherwise it falls to the discard arm and
        // throws NotImplementedException.
        return partner switch
        {
            FiscalPrinterIntegrationPartner.Zambia_Chrilan => new ZambiaChrilanIntegration(logger, settingsDb, fiscalPrinterDb, http),
            FiscalPrinterIntegrationPartner.Zambia_ZenriMex => new ZambiaZenriMexIntegration(logger, settingsDb, fiscalPrinterDb, http),
            _ => throw new NotImplementedException(),
        };
    }
}
