using Microsoft.Extensions.Logging;

namespace Aura.Common.Database;

/// <summary>
/// A database context that the host initialises at start-up (HostExtensions.InitializeDbContextAsync),
/// creating or bringing up to date what it needs.
/// </summary>
public interface IReadWriteDbContext
{
    Task InitializeAsync(ILogger<IReadWriteDbContext> logger);
}

/// <summary>
/// A database context that is only read from.
/// </summary>
public interface IReadOnlyDbContext
{
}
