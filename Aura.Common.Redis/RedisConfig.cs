/*
 * Settings bound from the "Redis" section; a blank Host makes AuraRedisContext throw.
 */
namespace Aura.Common.Redis;

public class RedisConfig
{
    public string? Host { get; set; }
    public int Port { get; set; }
    public string? Password { get; set; }
}
