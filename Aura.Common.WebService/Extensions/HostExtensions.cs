/*
 * Prepares a read-write database context at startup. It resolves TContext from a new DI scope,
 * sets its EF Core command timeout to 60 minutes and runs its InitializeAsync. Any failure is
 * logged and then rethrown to the caller.
 */
using Aura.Common.Database;
using Microsoft.EntityFrameworkCore;

namespace Aura.Common.WebService.Extensions;

public static class HostExtensions
{
    public static async Task<IHost> InitializeDbContextAsync<TContext>(this IHost host)
        where TContext : IReadWriteDbContext
    {
        // When the scope is disposed, its scoped services are disposed with it, including the
        // context.
        using (var scope = host.Services.CreateScope())
        {
            var services = scope.ServiceProvider;
            var logger = host.Services.GetRequiredService<ILogger<IReadWriteDbContext>>();

            var context = services.GetService<TContext>()!;

            try
            {
                (context as Microsoft.EntityFrameworkCore.DbContext)!.Database.SetCommandTimeout(TimeSpan.FromMinutes(60));
                await context.InitializeAsync(logger);
            }
            catch (Exception ex)
            {
                logger.LogError(ex, $"Error initializing DbContext {typeof(TContext)}");
                throw;
            }
        }

        return host;
    }
}
