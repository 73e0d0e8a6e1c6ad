/*
 * Has two paths that meet in the settings database. RefreshSettingsAsync fetches the store's
 * fiscal printer configuration from the cloud at BaseUrl, using the stored brand, store and token,
 * and mirrors it into FiscalPrinterSettings. The invoice methods read the partner setting back,
 * have the factory build that partner's integration and delegate to it. Until a refresh has stored
 * a partner, every invoice call fails with a 404 ApiException.
 */
using System.Net;
using Aura.Common;
using Aura.Common.Extensions;
using Aura.Manager.InStore.SettingsDb;
using Aura.Service.InStore.FiscalPrinterIntegrations;
using IntegrationInterface.FiscalPrinter;

namespace Aura.Service.InStore.Managers;

/// <summary>
/// Keeps the store's fiscal printer partner and configuration in the settings database and hands
/// invoices and credit notes to that partner's integration.
/// </summary>
public class FiscalPrinterManager
{
    /// <summary>
    /// Fiscal printer setting that holds the partner's enum name beside the partner's configuration keys.
    /// </summary>
    public const string PartnerSettingKey = "IntegrationPartner";

    private ILogger<FiscalPrinterManager> logger;
    private SettingsContext settingsDb;
    private FiscalPrinterFactory fiscalPrinterFactory;
    private IHttpContextAccessor http;
    private IConfiguration config;

    public FiscalPrinterManager(
        ILogger<FiscalPrinterManager> logger,
        SettingsContext settingsDb,
        FiscalPrinterFactory fiscalPrinterFactory,
        IHttpContextAccessor http,
        IConfiguration config)
    {
        this.logger = logger;
        this.settingsDb = settingsDb;
        this.fiscalPrinterFactory = fiscalPrinterFactory;
        this.http = http;
        this.config = config;
    }

    public async Task RefreshSettingsAsync()
    {
        // These three reads sit outside the try, so a failure here propagates to the caller
        // instead of being logged.
        var brandId = await settingsDb.GetSettingAsync("PrimaryBrandId");
        var storeId = await settingsDb.GetSettingAsync("PrimaryStoreId");
        var token = await settingsDb.GetSettingAsync("Token");

        try
        {
            WebApiClient client = new WebApiClient(config["BaseUrl"], logger, http);
            GetInStoreConfigurationResponse response = await client.GetAsync<GetInStoreConfigurationResponse>(
                $"fiscalprinters/brands/{brandId}/stores/{storeId}/instore/configuration",
                token);

            // Cleanup settings that are no longer sent
            var keys = response.Configuration.OrEmptyIfNull().Select(x => x.Key).Append(PartnerSettingKey).ToList();
            // keys includes PartnerSettingKey so the partner row survives, since the cloud sends
            // it outside Configuration. A null Configuration removes every other row. RemoveRange
            // only marks rows deleted in the change tracker; they leave the database only when
            // this context is saved.
            settingsDb.FiscalPrinterSettings.RemoveRange(settingsDb.FiscalPrinterSettings.Where(x => !keys.Contains(x.Key)));

            // A null partner is passed on as null; CreateIntegrationAsync treats a null or empty
            // stored value as no printer configured.
            await settingsDb.UpdateFiscalPrinterConfigurationData(PartnerSettingKey, response.FiscalPrinterIntegrationPartner?.ToString());
            foreach (var setting in response.Configuration.OrEmptyIfNull())
            {
                await settingsDb.UpdateFiscalPrinterConfigurationData(setting.Key, setting.Value);
            }
        }
        catch (Exception e)
        {
            // The exception is logged but not rethrown, so the caller cannot tell that a refresh
            // failed.
            logger.LogError(e, "Error refreshing fiscal printer config at store id {storeId}", storeId);
        }
    }

    private async Task<BaseFiscalPrinterIntegration> CreateIntegrationAsync()
    {
        var partner = await settingsDb.GetFiscalPrinterSettingAsync(PartnerSettingKey);
        if (string.IsNullOrEmpty(partner))
            throw new ApiException(HttpStatusCode.NotFound, "No fiscal printer is configured for this store");

        // Enum.Parse is case-sensitive and throws ArgumentException for a name matching no
        // partner. A numeric string such as "7" parses even when no member has that value, and the
        // factory then throws NotImplementedException.
        return fiscalPrinterFactory.CreateFiscalPrinterIntegration(Enum.Parse<FiscalPrinterIntegrationPartner>(partner));
    }

    public async Task<CreateInvoiceOnFiscalPrinterResponse> CreateInvoiceOnFiscalPrinterAsync(string storeId, CreateInvoiceOnFiscalPrinterRequest request)
    {
        // The integration is rebuilt on every call, so a partner stored by a refresh applies from
        // the next invoice on.
        return await (await CreateIntegrationAsync()).CreateInvoiceOnFiscalPrinterAsync(storeId, request);
    }

    public async Task<UpdateInvoiceOnFiscalPrinterResponse> UpdateInvoiceOnFiscalPrinterAsync(string storeId, UpdateInvoiceOnFiscalPrinterRequest request)
    {
        return await (await CreateIntegrationAsync()).UpdateInvoiceOnFiscalPrinterAsync(storeId, request);
    }
}
