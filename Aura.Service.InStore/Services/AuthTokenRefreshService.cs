/*
 * Background service that runs AuthenticationManager.AuthenticateAsync immediately at startup and
 * then every twelve hours until the host stops.
 */
using Aura.Service.InStore.Managers;
using Microsoft.EntityFrameworkCore;
using System;
using System.Threading.Tasks;

namespace Aura.Service.InStore.Services
{
    public class AuthTokenRefreshService : Microsoft.Extensions.Hosting.BackgroundService
    {
        ILogger<AuthTokenRefreshService> logger;
        IServiceScopeFactory scopeFactory;

        public AuthTokenRefreshService(
            ILogger<AuthTokenRefreshService> logger,
            IServiceScopeFactory scopeFactory)
        {
            this.logger = logger;

            this.scopeFactory = scopeFactory;
        }

        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            while (!stoppingToken.IsCancellationRequested)
            {
                try
                {
                    // Each pass gets a fresh scope, so the manager and its scoped dependencies are
                    // disposed when the try block ends.
                    using var scope = scopeFactory.CreateScope();
                    await scope.ServiceProvider.GetRequiredService<AuthenticationManager>().AuthenticateAsync();
                }
                catch (Exception ex)
                {
                    // A failure is logged and swallowed, so the next attempt waits the full
                    // interval.
                    logger.LogError(ex, "Error performing auth token refresh");
                }

                // 1000*60*60*12 = 43,200,000 ms, or 12 hours. Cancelling stoppingToken makes the
                // delay throw, which ends the loop.
                await Task.Delay(1000 * 60 * 60 * 12, stoppingToken);
            }
        }
    }
}
