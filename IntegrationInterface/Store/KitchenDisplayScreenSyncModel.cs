/*
 * Carries kitchen display screens keyed by int, plus a constant, read-only schema version.
 */
using System.Collections.Generic;

namespace IntegrationInterface.Store
{
    public class KitchenDisplayScreenSyncModel : SyncModel
    {
        public Dictionary<int, KitchenDisplayScreen> Items { get; set; } = new();
        public string SchemaVersion => "1.0.1";
    }
}
