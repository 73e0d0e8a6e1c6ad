using Aura.Service.InStore.Managers;
using Microsoft.EntityFrameworkCore;
using System;
using System.Threading.Tasks;

namespace Aura.Service.InStore.Services
{
    public class AuthTokenRefreshService : Microsoft.Extensions.Hosting.BackgroundService
    {
        ILogger<AuthTokenRefreshService> logger;
        AuthenticationManager manager;

        public AuthTokenRefreshService(
            ILogger<AuthTokenRefreshService> logger,
            IServiceScopeFactory scopeFactory)
        {
            this.logger = logger;

            var scope = scopeFactory.CreateScope();
            this.manager = scope.ServiceProvider.GetRequiredService<AuthenticationManager>();
        }

        protected override async Task ExecuteAsync(CancellationToken stoppingToken)
        {
            while (!stoppingToken.IsCancellationRequested)
            {
                try
                {
                    await manager.AuthenticateAsync();
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, "Error performing auth token refresh");
                }

                await Task.Delay(1000 * 60 * 60 * 12, stoppingToken);
            }
        }
    }
}
