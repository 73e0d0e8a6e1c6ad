/*
 * Binds the "Redis" configuration section to a singleton RedisConfig and registers
 * AuraRedisContext as the singleton ICacheService.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Configuration;
using Aura.Common.Caching;

namespace Aura.Common.Redis.Extensions;

public static class ServiceCollectionExtensions
{
    public static void AddAuraCloudRedis(this IServiceCollection services, IConfiguration configuration)
    {
        services.AddSingleton<RedisConfig>(configuration.GetSection("Redis").Get<RedisConfig>());
        services.AddSingleton<ICacheService, AuraRedisContext>();
    }
}
