/*
 * A background loop that reads brand id, store id and token from settings on each pass. While any
 * of them is empty, it only rechecks every 5 seconds. Once all three are set, it refreshes payment
 * and fiscal printer settings at most once every five minutes. It then pings devices/ping with the
 * token, ignores any failure, and waits 30 seconds.
 */
using Aura.Common;
using Aura.Common.WebService;
using Aura.Common.WebService.BackgroundTasks;
using Aura.Manager.Instore.PaymentMethods;
using Aura.Manager.InStore.PaymentMethods;
using Aura.Manager.InStore.PaymentMethods.PaymentsDb;
using Aura.Manager.InStore.SettingsDb;
using Aura.Service.InStore.FiscalPrinterDb;
using Aura.Service.InStore.Managers;
using Microsoft.EntityFrameworkCore;

namespace Aura.Service.InStore.Services
{
    public class SettingsRefreshService : BackgroundService
    {
        IConfiguration config;
        IHttpContextAccessor http;
        IServiceScopeFactory scopeFactory;

        public SettingsRefreshService(
            ILogger<SettingsRefreshService> logger,
            IConfiguration config,
            IHttpContextAccessor http,
            IServiceScopeFactory scopeFactory)
        {
            this.config = config;
            this.http = http;
            this.scopeFactory = scopeFactory;
        }

        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            // MinValue makes the first pass with complete settings refresh at once.
            DateTime nextRefresh = DateTime.MinValue;

            while (!stoppingToken.IsCancellationRequested)
            {
                // "using var" disposes the scope at the end of each loop body, including when
                // continue skips ahead.
                using var scope = scopeFactory.CreateScope();
                var logger = scope.ServiceProvider.GetRequiredService<ILogger<SettingsRefreshService>>();
                var settingsDb = scope.ServiceProvider.GetRequiredService<SettingsContext>();

                // Values are reread every pass, so settings saved later take effect without a
                // restart.
                string brandId = await settingsDb.GetSettingAsync("PrimaryBrandId");
                string storeId = await settingsDb.GetSettingAsync("PrimaryStoreId");
                string authToken = await settingsDb.GetSettingAsync("Token");

                if (
                    string.IsNullOrEmpty(brandId) ||
                    string.IsNullOrEmpty(storeId) ||
                    string.IsNullOrEmpty(authToken)
                )
                {
                    await Task.Delay(5000, stoppingToken);
                    continue;
                }

                // Example: a refresh at 10:00 sets nextRefresh to 10:05, so the 30-second passes
                // skip refreshing until one runs after 10:05.
                if (DateTime.UtcNow > nextRefresh)
                {
  
                    var paymentMethodManager = scope.ServiceProvider.GetRequiredService<PaymentManager>();
                    // These refresh calls sit outside any try block, so an exception from them
                    // leaves ExecuteAsync.
                    await paymentMethodManager.RefreshSettingsAsync();

                    var fiscalPrinterManager = scope.ServiceProvider.GetRequiredService<FiscalPrinterManager>();
                    await fiscalPrinterManager.RefreshSettingsAsync();

                    nextRefresh = DateTime.UtcNow.AddMinutes(5);
                }

                try
                {
                    // A new client is built each pass from the BaseUrl setting, and any ping
                    // failure is ignored.
                    var devicesApi = new WebApiClient(config["BaseUrl"], logger, http);
                    await devicesApi.GetAsync("devices/ping", authToken);
                }
                catch (Exception)
                {

                }

                // 30,000 ms = 30 seconds between passes once settings are present.
                await Task.Delay(30000, stoppingToken);
            }
        }
    }
}
