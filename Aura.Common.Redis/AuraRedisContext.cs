/*
 * Implements ICacheService on a single Redis connection, storing values as JSON strings. The
 * connection multiplexer is built once in the constructor, and each method asks it for a database
 * per call. Reads and writes go through GetAndDeserializeAsync and SerializeAndSetAsync.
 * GetOrDefaultAsync adds read-through caching on top of them, and IncrementAsync keeps a counter
 * that is seeded on its first use.
 */
using Aura.Common.Caching;
using Microsoft.Extensions.Logging;
using StackExchange.Redis;
using System.Net;
using System.Text.Json;

namespace Aura.Common.Redis;

internal class AuraRedisContext : ICacheService
{
    private readonly ILogger<AuraRedisContext> _logger;
    private readonly ConnectionMultiplexer _redis;

    /// <summary>
    /// When true, GetOrDefaultAsync skips the cache read and always calls its delegate, but still
    /// writes the fresh result back.
    /// </summary>
    public bool BypassCacheForGet { get; set; }

    public AuraRedisContext(ILogger<AuraRedisContext> logger, RedisConfig redisConfig)
    {
        _logger = logger;
        // A blank or missing host fails at once with an ApiException carrying BadRequest, before
        // any connection is tried.
        ApiException.ThrowIfTrue(string.IsNullOrWhiteSpace(redisConfig.Host), "RedisHost has not been configured", HttpStatusCode.BadRequest);

        _logger.LogInformation("Connecting to Redis at {RedisHost}:{RedisPort}", redisConfig.Host, redisConfig.Port);

        // With AbortOnConnectFail false, Connect returns even if the server is unreachable and the
        // multiplexer keeps retrying. The timeouts are in milliseconds, so 5000 is five seconds.
        var options = new ConfigurationOptions
        {
            EndPoints = { { redisConfig.Host, redisConfig.Port } },
            AbortOnConnectFail = false,
            ConnectTimeout = 5000,
            SyncTimeout = 5000,
            ConnectRetry = 3,
            Password = redisConfig.Password
        };

        _redis = ConnectionMultiplexer.Connect(options);
    }

    public async Task DeleteKeysAsync(string pattern)
    {
        // Keys are scanned only on the first configured endpoint. They come back lazily in pages
        // of 250 and are gathered into one array for a single delete.
        var server = _redis.GetServer(_redis.GetEndPoints()[0]);
        var keys = server.Keys(pattern: pattern, database: -1, pageSize: 250);
        await _redis.GetDatabase().KeyDeleteAsync(keys.ToArray());
    }

    private async Task<(bool, TValue)> GetAndDeserializeAsync<TValue>(string key)
    {
        var value = await _redis.GetDatabase().StringGetAsync(key);
        // A missing key yields (false, default), so callers can tell absence apart from a stored
        // value.
        if (value.IsNullOrEmpty)
            return (false, default);

        return (true, JsonSerializer.Deserialize<TValue>(value.ToString()));
    }

    /// <summary>
    /// If the key exists, returns the incremented value; otherwise stores the initializer's seed
    /// and returns it without incrementing. Example: the key is missing and the initializer returns
    /// 10, so this call stores and returns 10, and the next call returns 11.
    /// </summary>
    public async Task<long> IncrementAsync(string key, Func<Task<long>> initializer)
    {
        if (string.IsNullOrWhiteSpace(key))
            throw new ArgumentException("Key cannot be null or whitespace.", nameof(key));
        if (initializer == null)
            throw new ArgumentNullException(nameof(initializer));

        var db = _redis.GetDatabase();
        while (true)
        {
            RedisValue current;
            try
            {
                current = await db.StringGetAsync(key);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to read Redis key {Key} before increment.", key);
                throw;
            }

            if (!current.IsNullOrEmpty)
            {
                try
                {
                    return await db.StringIncrementAsync(key);
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Failed to increment Redis key {Key}.", key);
                    throw;
                }
            }

            long seed;
            try
            {
                seed = await initializer().ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Initializer for Redis key {Key} failed.", key);
                throw;
            }

            try
            {
                // When.NotExists makes the seed write conditional, so of several callers that all
                // saw the key missing, only one stores its seed.
                if (await db.StringSetAsync(
                        key,
                        seed,
                        when: When.NotExists)
                    .ConfigureAwait(false))
                    return seed;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to seed Redis key {Key}.", key);
                throw;
            }

            // Setter returned false, meaning someone else beat us; loop again to read the new value
            await Task.Yield();
        }
    }

    public async Task SerializeAndSetAsync<TValue>(string key, TValue value, TimeSpan? absoluteExpiryRelativeToNow = null)
    {
        await _redis.GetDatabase().StringSetAsync(new RedisKey(key), new RedisValue(JsonSerializer.Serialize(value)), absoluteExpiryRelativeToNow);
    }

    /// <summary>
    /// A hit returns at once, while a miss, a bypass or a read error falls through to the delegate.
    /// A null result is returned uncached, and a failed write is only logged.
    /// </summary>
    public async Task<TValue> GetOrDefaultAsync<TValue>(string key, Func<Task<TValue>> defaultValueDelegate, TimeSpan? absoluteExpiryRelativeToNow = null)
    {
        if (!BypassCacheForGet)
        {
            try
            {
                var cached = await GetAndDeserializeAsync<TValue>(key);
                if (cached.Item1)
                    return cached.Item2;
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Failed to read from redis");
            }
        }

        var result = await defaultValueDelegate();
        if (result == null)
        {
            return result;
        }

        try
        {
            await SerializeAndSetAsync(key, result, absoluteExpiryRelativeToNow);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Failed to write to redis");
        }

        return result;
    }

    public Task<(bool, TValue)> GetWithAvailabilityAsync<TValue>(string key)
    {
        return GetAndDeserializeAsync<TValue>(key);
    }

    public async Task<TValue> GetAsync<TValue>(string key)
    {
        // A missing key gives default(TValue), which cannot be told apart from a stored default.
        return (await GetAndDeserializeAsync<TValue>(key)).Item2;
    }

    public Task SetAsync<TValue>(string key, TValue value, int? absoluteExpiryRelativeToNowInMinutes = null)
    {
        // Minutes become a TimeSpan, for example 30 becomes thirty minutes, and null means no
        // expiry.
        return SerializeAndSetAsync(key, value, absoluteExpiryRelativeToNowInMinutes == null ? null : TimeSpan.FromMinutes(absoluteExpiryRelativeToNowInMinutes.Value));
    }

    public Task RemoveAsync(string key)
    {
        return _redis.GetDatabase().KeyDeleteAsync(new RedisKey(key));
    }
}
