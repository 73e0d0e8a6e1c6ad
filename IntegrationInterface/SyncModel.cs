using System.Runtime.Serialization;

namespace IntegrationInterface;

/// <summary>
/// Every synced model exposes a read-only schema version that is not serialized.
/// </summary>
public interface SyncModel
{
    /// <summary>
    /// This is a semantic version string which is updated every time we need to make a schema change
    /// </summary>
    [IgnoreDataMember]
    string SchemaVersion { get; }
}
